/// <summary>
/// Menu view whose Back action returns to the Home view.
/// </summary>
public class MenuViewExtra : MenuView
{
	public void Back()
	{
		MenuMaster.instance.LoadView("Home");
	}
}
