/*
 * Adds sweeping wings on top of the flap bands. AnimWingsUp and AnimWingsDown start a sweep while
 * playing and unpaused, and they set the shadow material, stall speed, speed factors and a wing
 * multiplier. FixedUpdate then moves WingsAngle at 10 degrees per second toward 0 or -48. At the
 * end of the sweep it re-runs SetFlaps with the current Flaps, so the final StallSpeed comes from
 * the flap band, and the coefficient in every band but no flaps is scaled by the wing multiplier.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Aircraft_TORNADO : Aircraft
{
    public Material Shadow_TOR_a;
    public Material Shadow_TOR_b;

    protected override void Awake()
    {
        base.Awake();
        // The wings start at angle 0, which is the angle the up sweep also ends on.
        SetWings(0);
    }

    public override void SetFlaps(float Value)
    {
        base.SetFlaps(Value);

        if (Value < 5f)
        {
            // no flaps
            StallSpeed = 74;
            CoefficienteAerodinamica = MaxPower / (MaxSpeed * MaxSpeed);
        }
        else if (Value >= 5 && Value < 12.5f)
        {
            // 1° state
            StallSpeed = 70;
            // From this band on, the wing multiplier also scales the coefficient; with wings up it
            // is 1.2, so this band gives base × 1.05 × 1.2 = base × 1.26.
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.05f * coefficienteAerodinamicaTornado;
        }
        else if (Value >= 12.5 && Value < 20)
        {
            // 2° state
            StallSpeed = 66;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.1f * coefficienteAerodinamicaTornado;
        }
        else if (Value >= 20 && Value < 32.5)
        {
            // 3° state
            StallSpeed = 62;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.2f * coefficienteAerodinamicaTornado;
        }
        else if (Value > 32.5)
        {
            // 4° state
            StallSpeed = 58;
            CoefficienteAerodinamica = (MaxPower / (MaxSpeed * MaxSpeed)) * 1.3f * coefficienteAerodinamicaTornado;
        }
    }

    public override void AnimWingsDown()
    {
        if ((Master.GameState == eGameState.PLAYING) && (Master.Paused == false))
        {
            Level.ActiveLevel.Shadow.GetComponent<Projector>().material = Shadow_TOR_b;
            // This value holds only during the sweep, because FixedUpdate calls SetFlaps when the
            // sweep ends and assigns the band's stall speed.
            StallSpeed = 84;
            coefficienteAerodinamicaTornado = 1;
            SpeedFactorH = 1;
            SpeedFactorV = 1;
            WingsState = eGearState.TODOWN;
            goAudioFlaps.GetComponent<AudioSource>().Play();
            moving = true;
        }
    }

    public override void AnimWingsUp()
    {
        if ((Master.GameState == eGameState.PLAYING) && (Master.Paused == false))
        {
            Level.ActiveLevel.Shadow.GetComponent<Projector>().material = Shadow_TOR_a;
            StallSpeed = 74;
            coefficienteAerodinamicaTornado = 1.2f;
            SpeedFactorH = 0.9f;
            SpeedFactorV = 0.9f;
            WingsState = eGearState.TOUP;
            goAudioFlaps.GetComponent<AudioSource>().Play();
            moving = true;
        }
    }

    /// <summary>
    /// This is true while a wing sweep is in progress, and FixedUpdate animates only while it is
    /// set.
    /// </summary>
    bool moving;
    float coefficienteAerodinamicaTornado = 1;

    protected override void FixedUpdate()
    {
        base.FixedUpdate();

        if (moving == true)
        {
            if (WingsState == eGearState.TOUP)
            {
                // The up sweep ends once the angle passes 0, and the wings are then snapped to
                // exactly 0.
                if (WingsAngle > 0)
                {
                    AileronRudder = false;
                    WingsState = eGearState.UP;
                    moving = false;
                    SetWings(0);

                    SetFlaps(Flaps);

                    goAudioFlaps.GetComponent<AudioSource>().Stop();
                }
                else
                {
                    // The compound assignment updates WingsAngle and passes the new value to
                    // SetWings; at 10 degrees per second, a full 48 degree sweep takes about 4.8
                    // seconds.
                    SetWings(WingsAngle += Time.deltaTime * 10f);
                }
            }
            else if (WingsState == eGearState.TODOWN)
            {
                if (WingsAngle < -48)
                {
                    AileronRudder = true;
                    WingsState = eGearState.DOWN;
                    moving = false;
                    SetWings(-48);
                    // Clears the x rotation of both vertical rudders while keeping their y and z
                    // rotations.
                    goRudderV.transform.localEulerAngles = new Vector3(0, goRudderV.transform.localEulerAngles.y, goRudderV.transform.localEulerAngles.z);
                    goRudderVb.transform.localEulerAngles = new Vector3(0, goRudderVb.transform.localEulerAngles.y, goRudderVb.transform.localEulerAngles.z);

                    SetFlaps(Flaps);

                    goAudioFlaps.GetComponent<AudioSource>().Stop();
                }
                else
                {
                    SetWings(WingsAngle -= Time.deltaTime * 10f);
                }
            }
        }
    }
}
