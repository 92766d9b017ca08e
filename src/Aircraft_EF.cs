/*
 * Overrides the flap setting so that, after the base handling, it sets stall speed and aerodynamic
 * coefficient from the flap value band.
 */
using UnityEngine;

public class Aircraft_EF : Aircraft
{
    public override void SetFlaps(float Value)
    {
        base.SetFlaps(Value);
        // The bands and multipliers match the A10 type, but StallSpeed starts at 80 and drops by 2
        // per band, down to 72.
        if (Value < 5)
        {
            StallSpeed = 80;
            CoefficienteAerodinamica = MaxPower / (MaxSpeed * MaxSpeed);
        }
        else if(Value >= 5 && Value < 12.5f)
        {
            StallSpeed = 78;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.05f;
        }
        else if (Value >= 12.5f && Value < 20)
        {
            StallSpeed = 76;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.1f;
        }
        else if (Value >= 20 && Value < 32.5f)
        {
            StallSpeed = 74;
            // For example, MaxPower 200, MaxSpeed 10 and flaps 25 give a ratio of 2, times 1.2 =
            // 2.4, with StallSpeed 74.
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.2f;
        }
        else if (Value > 32.5f)
        {
            StallSpeed = 72;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.3f;
        }
    }
}
