using UnityEngine;

/// <summary>
/// The menu scene: it shows one of its child views at a time. Its start is the program's start.
/// </summary>
public class MenuMaster : MonoBehaviour
{
	public static MenuMaster instance;

	public MenuView ActiveMenuView;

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
		StoreManager.Init();
		LoadView(string.IsNullOrEmpty(Master.ActiveMenu) ? "Home" : Master.ActiveMenu);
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
