using UnityEngine;

/// <summary>
/// How many times something tagged was shown, and how many times it may be ("shown:limit", with
/// limit -1 for no limit). The count is saved under the tag.
/// </summary>
public class Repetitions
{
	private readonly string tag;

	private int shown;

	private readonly int limit;

	public Repetitions(string tag, string data)
	{
		this.tag = tag;
		string[] parts = data.Split(':');
		shown = int.Parse(parts[0]);
		limit = int.Parse(parts[1]);
	}

	/// <summary>
	/// True when data is two whole numbers joined with ':'.
	/// </summary>
	public static bool ValidateData(string tag, string data)
	{
		string[] parts = data.Split(':');
		int number;
		return parts.Length == 2 && int.TryParse(parts[0], out number) && int.TryParse(parts[1], out number);
	}

	public bool CanRepeat()
	{
		return limit == -1 || shown < limit;
	}

	public void IncreaseRepetition()
	{
		shown++;
		PlayerPrefs.SetString(tag, shown + ":" + limit);
	}
}
