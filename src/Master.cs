using UnityEngine;

/// <summary>
/// The game's state and settings, shared by every scene.
/// </summary>
public static class Master
{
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
}
