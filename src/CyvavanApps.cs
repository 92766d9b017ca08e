using System.Collections.Generic;
using UnityEngine;

public class CyvavanApps {
	public enum AppInstallationState { INSTALLED, NOT_INSTALLED, UNKNOWN }

	public static AppVersion.Platforms GetCurrentPlatform() {
#if UNITY_ANDROID
		return AppVersion.Platforms.Android;
#elif UNITY_IPHONE
		return AppVersion.Platforms.iOS;
#elif UNITY_MAC
		return AppVersion.Platforms.Mac;
#elif UNITY_WINDOWS_STORE
		return AppVersion.Platforms.WindowsStore;
#else
		return AppVersion.Platforms.Android;
#endif
	}

	public static App GetApp(string bundleId) {
		App[] apps = Resources.LoadAll<App>("Cyvavan Apps");
		foreach(App app in apps) {
			for(int i = 0; i < app.Versions.Length; i++) {
				AppVersion current = app.Versions[i];
				if(current.BundleId == bundleId) {
					return app;
				}
			}
		}

		Debug.LogWarning("App not found!");
		return null;
	}

	public static App GetThisApp() {
		App[] apps = Resources.LoadAll<App>("Cyvavan Apps");
		AppVersion.Platforms platform = GetCurrentPlatform();

		for(int i = 0; i < apps.Length; i++) {
			App app = apps[i];
			for(int j = 0; j < app.Versions.Length; j++) {
				AppVersion version = app.Versions[j];
				if(version.Platform == platform) {
					if(Application.identifier == version.BundleId || Application.productName == version.Name) {
						return app;
					}
				}
			}
		}

		Debug.LogError("App not found!");
		return null;
	}
	public static AppVersion GetThisAppVersion() {
		App[] apps = Resources.LoadAll<App>("Cyvavan Apps");
		AppVersion.Platforms platform = GetCurrentPlatform();

		for(int i = 0; i < apps.Length; i++) {
			App app = apps[i];
			for(int j = 0; j < app.Versions.Length; j++) {
				AppVersion version = app.Versions[j];
				if(version.Platform == platform) {
					if(Application.identifier == version.BundleId || Application.productName == version.Name) {
						return version;
					}
				}
			}
		}

		Debug.LogError("App version not found!");
		return null;
	}

	public static App[] GetApps() {
		App[] apps = Resources.LoadAll<App>("Cyvavan Apps");

		return apps;
	}
	public static App[] GetApps(AppVersion.Platforms platform) {
		App[] apps = Resources.LoadAll<App>("Cyvavan Apps");
		List<App> results = new List<App>();

		for(int i = 0; i < apps.Length; i++) {
			if(apps[i].HasPlatformVersion(platform)) {
				results.Add(apps[i]);
			}
		}

		return results.ToArray();
	}

	public static AppVersion[] GetAppVersions() {
		App[] apps = Resources.LoadAll<App>("Cyvavan Apps");
		List<AppVersion> versions = new List<AppVersion>();

		for(int i = 0; i < apps.Length; i++) {
			versions.AddRange(apps[i].Versions);
		}

		return versions.ToArray();
	}
	public static AppVersion[] GetAppVersions(AppVersion.Platforms platform) {
		App[] apps = Resources.LoadAll<App>("Cyvavan Apps");
		List<AppVersion> versions = new List<AppVersion>();

		for(int i = 0; i < apps.Length; i++) {
			versions.AddRange(apps[i][platform]);
		}

		return versions.ToArray();
	}

	public static StoreApps GetStoreApps() {
		return Resources.Load<StoreApps>("Cyvavan Apps/StoreApps");
	}
}
