using UnityEngine;

/// <summary>
/// The game's state and settings, shared by every scene.
/// </summary>
public static class Master
{
	public static string CurrentLanguage = "EN";
}
