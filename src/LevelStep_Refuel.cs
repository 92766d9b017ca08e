/// <summary>
/// Within Distance of the tanker the tank is filled and the step is done.
/// </summary>
public class LevelStep_Refuel : LevelStep
{
	public override void Update()
	{
		base.Update();
		if (TargetDistance < Distance)
		{
			aircraft.FuelLeft = aircraft.InitialFuel;
			StateManager.ActiveStateManager.FuelLeft = 1f;
			Complete();
		}
	}
}
