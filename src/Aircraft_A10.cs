/*
 * Overrides the flap setting so that, after the base handling, it sets stall speed and aerodynamic
 * coefficient from the flap value band.
 */
using UnityEngine;

public class Aircraft_A10 : Aircraft
{
    public override void SetFlaps(float Value)
    {
        base.SetFlaps(Value);
        // Below 5, the coefficient is the plain ratio MaxPower / (MaxSpeed * MaxSpeed); each later
        // band lowers StallSpeed by 2 and scales that ratio by 1.05, 1.1, 1.2 or 1.3.
        if (Value < 5)
        {
            StallSpeed = 60;
            CoefficienteAerodinamica = MaxPower / (MaxSpeed * MaxSpeed);
        }
        else if (Value >= 5 && Value < 12.5f)
        {
            StallSpeed = 58;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.05f;
        }
        else if (Value >= 12.5f && Value < 20)
        {
            StallSpeed = 56;
            // For example, MaxPower 200, MaxSpeed 10 and flaps 15 give 200 / 100 = 2, times 1.1 =
            // 2.2, with StallSpeed 56.
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.1f;
        }
        else if (Value >= 20 && Value < 32.5f)
        {
            StallSpeed = 54;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.2f;
        }
        else if (Value > 32.5f)
        {
            StallSpeed = 52;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.3f;
        }
    }
}
