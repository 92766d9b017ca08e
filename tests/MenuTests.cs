using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class MenuTests : Hosted
{
    public MenuTests() { Scenes.Register(); Master.ActiveMenu = string.Empty; SocialStartup.leaderboard = null; }

    public override void Dispose() { Environment.SetEnvironmentVariable("SOCIAL_ACCOUNT_NAME", null); base.Dispose(); }

    static string Shown => MenuMaster.instance.ActiveMenuView.name;

    [Fact]
    public void ButtonsSwitchViews()
    {
        Engine.LoadScene("menu");
        Engine.Frame();
        Assert.Equal("Home", Shown);
        GameObject.Find("Home").SendMessage("Meteo");
        Assert.Equal("Meteo", Shown);
        Assert.Null(GameObject.Find("Home"));
        GameObject.Find("Meteo").SendMessage("Back");
        Assert.Equal("Home", Shown);
        GameObject.Find("Home").SendMessage("Home");
        Assert.Equal("Home", Shown);
        Master.ActiveMenu = "Store";
        Engine.LoadScene("menu");
        Engine.Frame();
        Assert.Equal("Store", Shown);
        Engine.LoadScene("menu");
        Engine.Frame();
        Assert.Equal("Home", Shown);
    }

    [Fact]
    public void SignInLoadsTheWeeksTopFiveWithTheirNames()
    {
        Environment.SetEnvironmentVariable("SOCIAL_ACCOUNT_NAME", "Captain Longname");
        Engine.LoadScene("menu");
        Engine.Frame();
        MenuMaster.instance.LoadView("FlightSimulator");
        Engine.Run(1.9f);
        Assert.Null(SocialStartup.leaderboard);
        Engine.Run(0.2f);
        Assert.Equal("Captain Lo", Master.Username);
        for (int i = 1; i <= 7; i++)
        {
            Social.Users["u" + i] = "User " + i;
            Social.Scores.Add(new Score { leaderboardID = SocialStartup.leaderboard.id, userID = "u" + i, value = i * 100, date = DateTime.Now.AddDays(i == 7 ? -8 : -1) });
        }
        Social.Scores.Add(new Score { leaderboardID = "other", userID = "u1", value = 5000, date = DateTime.Now });
        SocialStartup.LoadLeaderboard();
        Assert.Equal(new long[] { 600, 500, 400, 300, 200 }, SocialStartup.leaderboard.scores.Select(s => s.value));
        Assert.Equal("User 6", SocialStartup.users["u6"].userName);
        Assert.StartsWith("1. User 6 600\n2. User 5 500", GameObject.Find("Scores").GetComponent<UILabel>().text.Replace("\r", ""));
    }

    [Theory]
    [InlineData(null, "Captain Longname", "Captain Lo")]
    [InlineData("pilot", "Ace", "Ace")]
    [InlineData("Red Baron", "Ace", "Red Baron")]
    public void PilotNameIsTakenFromTheAccountOnlyWhenUnset(string saved, string account, string expected)
    {
        Environment.SetEnvironmentVariable("SOCIAL_ACCOUNT_NAME", account);
        if (saved != null) PlayerPrefs.SetString("PilotName", saved);
        Engine.LoadScene("menu");
        Engine.Run(2.1f);
        Assert.Equal(expected, Master.Username);
    }
}
