/*
 * Holds one app as an asset: a name, a description and a serialized array of AppVersion entries,
 * one for each platform build or edition. The indexers and Has methods scan that array in order.
 * Indexers that return arrays collect and log every match, while the platform-and-bundle-id
 * indexer returns only the first match. IsInstalled passes the current build platform to the
 * platform indexer and queries those entries in turn.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Cyvavan/Cyvavan App", order = 2)]
public class App : ScriptableObject {
    [SerializeField]
    private string name;
    [SerializeField, TextArea]
    private string description;
    [SerializeField]
    private AppVersion[] versions;

    public string Name { get { return name; } }
    public string Description { get { return description; } }
    public AppVersion[] Versions { get { return versions; } }

    /// <summary>
    /// Collects every entry whose Platform equals the argument, in array order; no match gives an
    /// empty array, not null.
    /// </summary>
    public AppVersion[] this[AppVersion.Platforms platform] {
        get {
            List<AppVersion> result = new List<AppVersion>();
            for(int i = 0; i < versions.Length; i++) {
                AppVersion current = versions[i];
                if(current.Platform == platform) {
                    Debug.Log(current.ToString());
                    result.Add(current);
                }
            }
            return result.ToArray();
        }
    }
    public AppVersion[] this[AppVersion.Versions version] {
        get {
            List<AppVersion> result = new List<AppVersion>();

            for(int i = 0; i < versions.Length; i++) {
                AppVersion current = versions[i];
                if(current.Version == version) {
                    Debug.Log(current.ToString());
                    result.Add(current);
                }
            }

            return result.ToArray();
        }
    }
    public AppVersion[] this[AppVersion.Platforms platform, AppVersion.Versions version] {
        get {
            List<AppVersion> result = new List<AppVersion>();

            for(int i = 0; i < versions.Length; i++) {
                AppVersion current = versions[i];
                if(current.Platform == platform && current.Version == version) {
                    Debug.Log(current.ToString());
                    result.Add(current);
                }
            }

            return result.ToArray();
        }
    }
    /// <summary>
    /// Returns the first entry matching both platform and bundle id by string equality, or null
    /// when none does; later duplicates are never reached.
    /// </summary>
    public AppVersion this[AppVersion.Platforms platform, string bundleId] {
        get {
            for(int i = 0; i < versions.Length; i++) {
                AppVersion current = versions[i];
                if(current.Platform == platform && current.BundleId == bundleId) {
                    Debug.Log(current.ToString());
                    return current;
                }
            }

            return null;
        }
    }

    public bool HasPlatformVersion(AppVersion.Platforms platform) {
        for(int i = 0; i < versions.Length; i++) {
            if(versions[i].Platform == platform) {
                return true;
            }
        }

        return false;
    }
    public bool HasVersion(AppVersion.Platforms platform, AppVersion.Versions version) {
        for(int i = 0; i < versions.Length; i++) {
            if(versions[i].Platform == platform
                && versions[i].Version == version) {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Matches bundle ids across all platforms, unlike the indexer above, which also needs the
    /// platform.
    /// </summary>
    public bool HasBundleId(string bundleId) {
        for(int i = 0; i < versions.Length; i++) {
            if(versions[i].BundleId == bundleId) {
                return true;
            }
        }

        return false;
    }

    public AppVersion.InstallationState IsInstalled() {
        AppVersion.InstallationState state = AppVersion.InstallationState.NOT_INSTALLED;

        // This local array hides the field and holds only the entries for the platform the build
        // was compiled for; with none, the result stays NOT_INSTALLED.
        AppVersion[] versions = this[CyvavanApps.GetCurrentPlatform()];
        if(versions != null && versions.Length > 0) {
            // The iterator step does the work: it stores an entry's state, then advances, and the
            // condition stops once any state other than NOT_INSTALLED appears. With two entries
            // where the first reports INSTALLED, the first step sets state to INSTALLED and i to
            // 1, so the second entry is never asked.
            for(int i = 0; state == AppVersion.InstallationState.NOT_INSTALLED && i < versions.Length; state = versions[i].IsInstalled(), i++) { }
        }

        return state;
    }
}
