/// <summary>
/// A campaign mission: each one builds its steps in Awake.
/// </summary>
public class Level_Mission : Level
{
}
