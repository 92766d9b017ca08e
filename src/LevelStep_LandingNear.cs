/// <summary>
/// Near the target.
/// </summary>
public class LevelStep_LandingNear : LevelStep_Landing
{
	public LevelStep_LandingNear()
	{
		Distance = 500f;
	}
}
