/// <summary>
/// A flight with no task: it ends only when the player ends it.
/// </summary>
public class LevelStep_FreeFlight : LevelStep
{
}
