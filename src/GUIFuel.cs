using UnityEngine;

/// <summary>
/// The fuel gauge: it eases towards the fuel left.
/// </summary>
public class GUIFuel : MonoBehaviour
{
	private UISlider gauge;

	void Awake()
	{
		gauge = GetComponent<UISlider>();
	}

	void Update()
	{
		gauge.value = Mathf.MoveTowards(gauge.value, StateManager.ActiveStateManager.FuelLeft, Time.deltaTime * 0.2f);
	}

	public void UpdateImmediate()
	{
		Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
		gauge.value = aircraft.FuelLeft / aircraft.InitialFuel;
	}
}
