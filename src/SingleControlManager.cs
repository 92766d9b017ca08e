using UnityEngine;

/// <summary>
/// The control panel entry that a JoyMapping drives.
/// </summary>
public class SingleControlManager : MonoBehaviour {
}
