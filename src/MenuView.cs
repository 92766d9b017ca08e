using UnityEngine;

/// <summary>
/// One view of the menu.
/// </summary>
public class MenuView : MonoBehaviour
{
	public virtual void InitView()
	{
	}
}
