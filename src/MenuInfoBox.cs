using UnityEngine;

/// <summary>
/// A message box of the menu; its OK button opens the message's url, when it has one.
/// </summary>
public class MenuInfoBox : MonoBehaviour
{
	private static MenuInfoBox instance;

	private string url = string.Empty;

	void Awake()
	{
		instance = this;
	}

	public static void showMessageIfInstanceAvailable(string message, string url)
	{
		if (instance == null)
			return;
		instance.url = url;
		instance.GetComponent<UILabel>().text = message;
	}

	public void OK()
	{
		if (!string.IsNullOrEmpty(url))
			Application.OpenURL(url);
		url = string.Empty;
		GetComponent<UILabel>().text = string.Empty;
	}
}
