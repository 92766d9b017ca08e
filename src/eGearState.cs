/// <summary>
/// The four values a gear state can take.
/// </summary>
public enum eGearState
{
	UP,
	DOWN,
	TOUP,
	TODOWN
}
