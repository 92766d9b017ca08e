using System.Linq;
using UnityEngine;

/// <summary>
/// A scenario or aircraft box of the menu, locked until its store item is bought.
/// </summary>
public class PlayBox : MonoBehaviour
{
	public string ProductID;

	public GameObject Lock;

	public static void LoadPlayBoxes()
	{
		foreach (PlayBox box in FindObjectsOfType<PlayBox>())
		{
			StoreItem item = Master.StoreItems.FirstOrDefault(i => i.ProductID == box.ProductID);
			if (item != null)
				box.Lock.SetActive(!item.isPurchased);
		}
	}
}
