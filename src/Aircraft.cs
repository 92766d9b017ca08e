/*
 * The player's aircraft keeps its flight tunables, flap and wing state, and fuel. Awake fills the
 * tank and applies the starting flaps through the overridable SetFlaps. A crash of any kind ends
 * the active flight.
 */
using UnityEngine;

/// <summary>
/// The player's aircraft.
/// </summary>
public class Aircraft : ReplayObject
{
	public float MaxPower = 200f;
	public float MaxSpeed = 100f;
	public float StallSpeed = 80f;
	public float CoefficienteAerodinamica;
	public float SpeedFactorH = 1f;
	public float SpeedFactorV = 1f;

	public float Flaps;
	public float WingsAngle;
	public eGearState WingsState = eGearState.UP;
	public bool AileronRudder;

	public float InitialFuel = 6000f;
	public float FuelLeft;

	public GameObject goCarrierShip;
	public GameObject goAudioFlaps;
	public GameObject goRudderV;
	public GameObject goRudderVb;

	protected virtual void Awake()
	{
		FuelLeft = InitialFuel;
		SetFlaps(Flaps);
	}

	protected virtual void FixedUpdate()
	{
	}

	public virtual void SetFlaps(float Value)
	{
		Flaps = Value;
	}

	public void SetWings(float angle)
	{
		WingsAngle = angle;
	}

	public virtual void AnimWingsUp()
	{
	}

	public virtual void AnimWingsDown()
	{
	}

	/// <summary>
	/// A crash into what is named: the flight is over.
	/// </summary>
	public void Collisione(string with)
	{
		// EndFlight ignores calls once the game has left PLAYING, so repeated collisions end the
		// flight only once.
		Level.ActiveLevel.GameOver();
	}
}
