using UnityEngine;

/// <summary>
/// The menu scene: it shows one of its child views at a time. Its start is the program's start.
/// </summary>
public class MenuMaster : MonoBehaviour
{
	public static MenuMaster instance;

	public MenuView ActiveMenuView;

	private static bool firstTimeAdShown;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// In the menu scene: the program's start. A flight's menu only shows its replay view.
	/// </summary>
	void Start()
	{
		if (Application.loadedLevelName != "menu")
			return;
		Master.LoadPrefs();
		AdController.Instance.Init();
		StoreManager.Init();
		LoadView(string.IsNullOrEmpty(Master.ActiveMenu) ? "Home" : Master.ActiveMenu);
		Master.ActiveMenu = string.Empty;
		if (!firstTimeAdShown)
		{
			firstTimeAdShown = true;
			AdController.Instance.ShowInterstitial(AdController.MENU_FIRSTTIME);
		}
	}

	/// <summary>
	/// Shows the view of that name, hides the others and initializes it.
	/// </summary>
	public void LoadView(string name)
	{
		foreach (MenuView view in GetComponentsInChildren<MenuView>(true))
		{
			view.gameObject.SetActive(view.name == name);
			if (view.name == name)
				ActiveMenuView = view;
		}
		ActiveMenuView.InitView();
	}
}
