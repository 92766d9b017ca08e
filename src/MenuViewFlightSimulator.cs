/*
 * Fills the view's label with one line per leaderboard score, in the form "rank. name value". The
 * name comes from SocialStartup.users when known and is the raw user ID otherwise. With no
 * leaderboard, the label is emptied.
 */
using System.Text;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The flight simulator view: it lists the week's best scores.
/// </summary>
public class MenuViewFlightSimulator : MenuView
{
	public override void InitView()
	{
		StringBuilder list = new StringBuilder();
		if (SocialStartup.leaderboard != null)
		{
			foreach (IScore score in SocialStartup.leaderboard.scores)
			{
				IUserProfile user;
				string name = SocialStartup.users.TryGetValue(score.userID, out user) ? user.userName : score.userID;
				list.AppendLine(score.rank + ". " + name + " " + score.value);
			}
		}
		GetComponentInChildren<UILabel>().text = list.ToString().TrimEnd();
	}
}
