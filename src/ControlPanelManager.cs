using UnityEngine;

/// <summary>
/// The cockpit's instrument panels; the radar button is one of its children.
/// </summary>
public class ControlPanelManager : MonoBehaviour
{
	public static ControlPanelManager instance;

	public GameObject Radar;
	public GameObject HUD;
	public GameObject HUDNumbers;
	public GameObject HUDLevels;

	void Awake()
	{
		instance = this;
	}
}
