using UnityEngine;

/// <summary>
/// A product of the store: a scenario pack (Scenarios names its scenarios, joined with ';') or an
/// aircraft. A downloadable item needs the app version DownloadRequiredVersion to be bought.
/// </summary>
[CreateAssetMenu(menuName = "Store/Store Item", order = 1)]
public class StoreItem : ScriptableObject
{
	public string ID;
	public string FullProductID;
	public string ProductID;
	public string Scenarios = string.Empty;
	public bool Downloadable;
	public int DownloadRequiredVersion;
	public int DownloadContentVersion;

	[HideInInspector]
	public string FormattedPrice = string.Empty;

	[HideInInspector]
	public bool isPurchased;
}
