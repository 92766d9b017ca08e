/// <summary>
/// Done only through Complete, when the mission says so; lost beyond Distance from the leader.
/// </summary>
public class LevelStep_Follow : LevelStep
{
	public override void Update()
	{
		base.Update();
		if (TargetDistance > Distance)
			Level.ActiveLevel.GameOver();
	}
}
