/// <summary>
/// Done within Distance of the target.
/// </summary>
public class LevelStep_FlyTo : LevelStep
{
	public override void Update()
	{
		base.Update();
		if (TargetDistance < Distance)
			Complete();
	}
}
