/// <summary>
/// On the airbase's runways.
/// </summary>
public class LevelStep_LandingAirbase : LevelStep_Landing
{
	public LevelStep_LandingAirbase()
	{
		Distance = 3000f;
	}
}
