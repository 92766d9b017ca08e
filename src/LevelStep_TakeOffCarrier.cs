/// <summary>
/// A takeoff from the deck, where the aircraft already stands.
/// </summary>
public class LevelStep_TakeOffCarrier : LevelStep_TakeOff
{
}
