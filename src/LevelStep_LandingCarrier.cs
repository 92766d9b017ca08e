/// <summary>
/// On the deck.
/// </summary>
public class LevelStep_LandingCarrier : LevelStep_Landing
{
	public LevelStep_LandingCarrier()
	{
		Distance = 300f;
	}
}
