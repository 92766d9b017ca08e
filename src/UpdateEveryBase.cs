using UnityEngine;

/// <summary>
/// Calls UpdateEvery every updateEvery seconds while enabled.
/// </summary>
public class UpdateEveryBase : MonoBehaviour {

	public float updateEvery = 0.5f;

	protected virtual void OnEnable() { InvokeRepeating("UpdateEvery", 0.0f, updateEvery); }
	protected virtual void OnDisable() { CancelInvoke("UpdateEvery"); }
	protected virtual void UpdateEvery() { }
}
