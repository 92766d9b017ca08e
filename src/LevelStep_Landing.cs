/// <summary>
/// Done when the aircraft has stopped, within Distance of the target where there is one.
/// </summary>
public class LevelStep_Landing : LevelStep
{
	public override void Update()
	{
		base.Update();
		if (StateManager.ActiveStateManager.Speed < 1f && (TargetGO == null || TargetDistance < Distance))
			Complete();
	}
}
