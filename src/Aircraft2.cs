using UnityEngine;

/// <summary>
/// An aircraft the player doesn't fly, such as the wingman.
/// </summary>
public class Aircraft2 : ReplayObject
{
	public GameObject[] Afterburners = new GameObject[0];

	public void SetBurnsOn()
	{
		foreach (GameObject burner in Afterburners)
			burner.SetActive(true);
	}
}
