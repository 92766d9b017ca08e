/// <summary>
/// The store view. GAProductID and SourceView tell analytics what led to a purchase.
/// </summary>
public class MenuViewStore : MenuView
{
	public static string GAProductID = string.Empty;

	public static string SourceView = string.Empty;
}
