/*
 * Describes one build of an app for one platform and edition, with its bundle id, store link and
 * icon name, serialized as an entry inside an App asset.
 */
using DeadMosquito.AndroidGoodies;
using UnityEngine;
using UnityEngine.Assertions;

[System.Serializable]
public class AppVersion {
	public enum InstallationState { INSTALLED, NOT_INSTALLED, UNKNOWN }
	public enum Platforms { Android, iOS, Mac, WindowsStore }
	public enum Versions { Lite, Pro, Other }

	[SerializeField]
	private string name;
	[SerializeField]
	private Platforms platform;
	[SerializeField]
	private Versions version;
	[SerializeField]
	private string bundleId;
	[SerializeField]
	private string storeUrl;
	[SerializeField]
	private string iconName;

	public string Name { get { return name; } }
	public Platforms Platform { get { return platform; } }
	public Versions Version { get { return version; } }
	public string BundleId { get { return bundleId; } }
	public string StoreUrl { get { return storeUrl; } }
	public string IconName { get { return iconName; } }

	/// <summary>
	/// Queries AndroidUtils with BundleId whatever the Platform field holds, mapping its boolean to
	/// INSTALLED or NOT_INSTALLED, so UNKNOWN is never returned here.
	/// </summary>
	public InstallationState IsInstalled() {
        Debug.LogError("A");
        return AndroidUtils.IsPackageInstalled(BundleId) ? InstallationState.INSTALLED : InstallationState.NOT_INSTALLED;
	}
}
