/*
 * Sorts each flap value into one of five bands after the base flap handling has run, and gives
 * each band a fixed StallSpeed and a CoefficienteAerodinamica scaled from MaxPower / MaxSpeed².
 * Each higher band lowers StallSpeed by 2, from 80 down to 72, and raises the multiplier from 1 up
 * to 1.3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Aircraft_M29 : Aircraft
{
    public override void SetFlaps(float Value)
    {
        base.SetFlaps(Value);

        if (Value < 5f)
        {
            // no flaps
            StallSpeed = 80;
            // This is the base ratio with no multiplier; for example, MaxPower 1000 and MaxSpeed
            // 100 give 1000 / 10000 = 0.1.
            CoefficienteAerodinamica = MaxPower / (MaxSpeed * MaxSpeed);
        }
        else if (Value >= 5 && Value < 12.5f)
        {
            // 1° state
            StallSpeed = 78;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.05f;
        }
        else if (Value >= 12.5 && Value < 20)
        {
            // 2° state
            StallSpeed = 76;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.1f;
        }
        else if (Value >= 20 && Value < 32.5)
        {
            // 3° state
            StallSpeed = 74;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.2f;
        }
        else if (Value > 32.5)
        {
            // 4° state
            StallSpeed = 72;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.3f;
        }
    }
}
