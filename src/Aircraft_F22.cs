/*
 * Overrides the flap setting so that, after the base handling, it sets stall speed and aerodynamic
 * coefficient from the flap value band.
 */
using UnityEngine;

public class Aircraft_F22 : Aircraft
{
    public override void SetFlaps(float Value)
    {
        base.SetFlaps(Value);
        // The values here are the same as for the EF type: StallSpeed runs 80, 78, 76, 74, 72 as
        // the flap bands deepen.
        if (Value < 5)
        {
            StallSpeed = 80;
            CoefficienteAerodinamica = MaxPower / (MaxSpeed * MaxSpeed);
        }
        else if (Value >= 5 && Value < 12.5f)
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
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.2f;
        }
        else if (Value > 32.5f)
        {
            // For example, MaxPower 200, MaxSpeed 10 and flaps 40 give a ratio of 2, times 1.3 =
            // 2.6, with StallSpeed 72.
            StallSpeed = 72;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.3f;
        }
    }
}
