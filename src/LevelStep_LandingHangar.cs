/// <summary>
/// Inside the hangar.
/// </summary>
public class LevelStep_LandingHangar : LevelStep_Landing
{
	public LevelStep_LandingHangar()
	{
		Distance = 100f;
	}
}
