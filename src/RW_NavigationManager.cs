using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Points the navigation at the tag of the current target.
/// </summary>
public class RW_NavigationManager : MonoBehaviour
{
	public static RW_NavigationManager instance;

	public List<TargetTag> TargetTags = new List<TargetTag>();

	public TargetTag Target;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The tag with that label becomes the target; an unknown or empty label clears it.
	/// </summary>
	public void SetTarget(string label)
	{
		Target = TargetTags.Find(t => t.Label == label && !string.IsNullOrEmpty(label));
	}
}
