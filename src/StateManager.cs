using UnityEngine;

/// <summary>
/// The flight's measured state: the fuel left, as a fraction of the initial fuel, and the speed.
/// </summary>
public class StateManager : MonoBehaviour
{
	public static StateManager ActiveStateManager;

	public float FuelLeft = 1f;

	public float Speed;

	private Vector3 lastPosition;

	private bool measured;

	void Awake()
	{
		ActiveStateManager = this;
	}

	void FixedUpdate()
	{
		Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
		Vector3 position = aircraft.transform.position;
		Speed = measured ? Vector3.Distance(position, lastPosition) / Time.deltaTime : 0f;
		lastPosition = position;
		measured = true;
		FuelLeft = aircraft.FuelLeft / aircraft.InitialFuel;
	}
}
