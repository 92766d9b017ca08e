using UnityEngine;

/// <summary>
/// Loaded by CyvavanApps.GetStoreApps from Resources at "Cyvavan Apps/StoreApps", so the asset
/// must keep that name and folder.
/// </summary>
[CreateAssetMenu(menuName = "Cyvavan/Store Apps", order = 1)]
public class StoreApps : ScriptableObject {
    [SerializeField]
    private App[] apps;

    public App[] Apps { get { return apps; } }
}
