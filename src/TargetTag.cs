using UnityEngine;

/// <summary>
/// A named place the navigation can point at; waypoint tags join the navigation at start.
/// </summary>
public class TargetTag : MonoBehaviour
{
	public string Label = string.Empty;

	public bool IsWaypoint;

	void Start()
	{
		if (IsWaypoint)
			RW_NavigationManager.instance.TargetTags.Add(this);
	}

	public void SetIsWaypoint()
	{
		IsWaypoint = true;
	}
}
