/// <summary>
/// The player's quality choices: the lights level and the global level.
/// </summary>
public static class QualitySet {
	public static int Lights = 2;
	public static int GlobalLevel = 2;
}
