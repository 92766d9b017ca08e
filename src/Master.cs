using System.Collections.Generic;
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

	/// <summary>
	/// True while the game is connected for remote control.
	/// </summary>
	public static bool RemoteControlled;

	public static string CurrentLanguage = "EN";

	public static string Username = "pilot";

	public static bool SoundOn = true;

	/// <summary>
	/// The view the menu opens with; empty for the home view.
	/// </summary>
	public static string ActiveMenu = string.Empty;

	public static bool Ads = true;

	/// <summary>
	/// Whether this player sees ads, before remote control turns them off.
	/// </summary>
	public static bool OriginalAds = true;

	public static string Scenario = string.Empty;

	public static List<string> PurchasedItems = new List<string>();

	/// <summary>
	/// The store's products, from Resources.
	/// </summary>
	public static StoreItem[] StoreItems
	{
		get { return Resources.LoadAll<StoreItem>("StoreItems"); }
	}

	/// <summary>
	/// A scenario pack is purchased when all its scenarios are.
	/// </summary>
	public static void InitScenarios()
	{
		foreach (StoreItem item in StoreItems)
		{
			if (!string.IsNullOrEmpty(item.Scenarios))
				item.isPurchased = System.Array.TrueForAll(item.Scenarios.Split(';'), PurchasedItems.Contains);
		}
	}

	public static void InitAircrafts()
	{
		foreach (StoreItem item in StoreItems)
		{
			if (string.IsNullOrEmpty(item.Scenarios))
				item.isPurchased = PurchasedItems.Contains(item.ProductID);
		}
	}

	/// <summary>
	/// The saved settings and purchases. A Lite edition shows ads until something is bought,
	/// and none while remote-controlled.
	/// </summary>
	public static void LoadPrefs()
	{
		string purchased = PlayerPrefs.GetString("PurchasedItems", string.Empty);
		PurchasedItems = new List<string>(purchased.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries));
		Scenario = PlayerPrefs.GetString("Scenario", string.Empty);
		Username = PlayerPrefs.GetString("PilotName", "pilot");
		SoundOn = PlayerPrefs.GetInt("SoundOn", 1) == 1;
		CurrentLanguage = PlayerPrefs.GetString("Language", "EN");
		QualitySet.Lights = PlayerPrefs.GetInt("QualityLights", 2);
		QualitySet.GlobalLevel = PlayerPrefs.GetInt("QualityGlobalLevel", 2);
		OriginalAds = LiteVersion && PurchasedItems.Count == 0;
		if (!RemoteControlled)
			Ads = OriginalAds;
	}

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
