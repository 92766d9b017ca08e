/// <summary>
/// A message a step shows.
/// </summary>
public class TextMessageEntity
{
	public string Text = string.Empty;

	public static TextMessageEntity CreateLocalized(string key)
	{
		TextMessageEntity entity = new TextMessageEntity();
		entity.Text = Localization.Get(key);
		return entity;
	}
}
