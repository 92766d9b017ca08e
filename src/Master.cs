using UnityEngine;

/// <summary>
/// The game's state and settings, shared by every scene.
/// </summary>
public static class Master
{
	public static eGameState GameState = eGameState.MENU;

	public static bool Paused;

	/// <summary>
	/// True while a recorded flight is played back.
	/// </summary>
	public static bool Replay;

	public static string CurrentLanguage = "EN";

	/// <summary>
	/// True when this app's edition in the catalog is the Lite one.
	/// </summary>
	public static bool LiteVersion {
		get {
			AppVersion version = CyvavanApps.GetThisAppVersion();
			return version != null && version.Version == AppVersion.Versions.Lite;
		}
	}

	/// <summary>
	/// The store page of this app's edition.
	/// </summary>
	public static string MarketUrl {
		get {
			AppVersion version = CyvavanApps.GetThisAppVersion();
			return version != null ? version.StoreUrl : string.Empty;
		}
	}

	/// <summary>
	/// The first descendant of parent with that name, searched depth first, or null.
	/// </summary>
	public static Transform FindInChildrens(Transform parent, string name)
	{
		foreach (Transform child in parent)
		{
			if (child.name == name)
				return child;
			Transform found = FindInChildrens(child, name);
			if (found != null)
				return found;
		}
		return null;
	}
}
