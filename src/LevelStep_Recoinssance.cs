/// <summary>
/// A pass over the target: done within Distance of it.
/// </summary>
public class LevelStep_Recoinssance : LevelStep_FlyTo
{
}
