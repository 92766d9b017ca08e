/// <summary>
/// Menu view whose actions switch to the Home or Meteo views.
/// </summary>
public class MenuViewCampaign : MenuView
{
	public void Home()
	{
		MenuMaster.instance.LoadView("Home");
	}

	public void Meteo()
	{
		MenuMaster.instance.LoadView("Meteo");
	}
}
