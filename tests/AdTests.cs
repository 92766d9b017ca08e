using System.Reflection;
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

public class AdTests : Hosted
{
    public AdTests()
    {
        Scenes.Register();
        Master.ActiveMenu = string.Empty;
        GameAnalytics.Events.Clear();
        typeof(MenuMaster).GetField("firstTimeAdShown", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    public override void Dispose() { base.Dispose(); AdController.Instance.Init(); Master.ActiveMenu = string.Empty; }

    static string Popup => GameObject.Find("UIPopup").GetComponent<UILabel>().text;

    [Fact]
    public void AnAdIsShownCountedReportedThenThePopupContinuesOnCancel()
    {
        Engine.LoadScene("menu");
        Engine.Frame();
        Assert.Equal("1:-1", PlayerPrefs.GetString(AdController.MENU_FIRSTTIME));
        Assert.Contains("design AD:menu_firsttime:Displayed", GameAnalytics.Events);
        Assert.StartsWith("Tired of ads?", Popup);
        GameObject.Find("UIPopup").SendMessage("Cancel");
        Assert.Contains("design POPUPNOADS:NoThanks", GameAnalytics.Events);
        bool continued = false;
        AdController.Instance.ShowInterstitial(AdController.GAME_START, () => continued = true);
        Engine.Frame();
        Assert.Equal("1:-1", PlayerPrefs.GetString(AdController.GAME_START));
        Assert.False(continued);
        GameObject.Find("UIPopup").SendMessage("Cancel");
        Assert.True(continued);
        Engine.LoadScene("menu");
        Engine.Frame();
        Assert.Equal("1:-1", PlayerPrefs.GetString(AdController.MENU_FIRSTTIME));
    }

    [Fact]
    public void ConfirmingThePopupOpensTheStoreWithTheAdsTag()
    {
        Engine.LoadScene("menu");
        Engine.Run(0.04f);
        GameObject.Find("UIPopup").SendMessage("Confirm");
        Engine.Frame();
        Engine.Frame();
        Assert.Equal("Store", MenuMaster.instance.ActiveMenuView.name);
        Assert.Equal(AdController.MENU_FIRSTTIME, MenuViewStore.SourceView);
    }

    [Theory]
    [InlineData(null, false, true)]
    [InlineData("0:1", true, false)]
    [InlineData("0:1", false, true)]
    [InlineData("a:1", true, true)]
    [InlineData("0:1:2", true, true)]
    public void ATagThatMayNotRepeatOrAdsOffContinueAtOnce(string stored, bool ads, bool atOnce)
    {
        PlayerPrefs.SetString(AdController.POPUPNOAD, "0:0");
        if (stored != null) PlayerPrefs.SetString(AdController.GAME_END, stored);
        AdController.Instance.Init();
        Master.Ads = ads;
        bool continued = false;
        AdController.Instance.ShowInterstitial(AdController.GAME_END, () => continued = true);
        Assert.Equal(atOnce, continued);
        Engine.Frame();
        Assert.True(continued);
    }

    [Fact]
    public void TestSuiteIsShownOnceTheNetworkIsReady()
    {
        int before = AdNetwork.TestSuitesShown;
        AdController.Instance.Init();
        AdController.Instance.ShowTestSuite();
        Assert.Equal(before + 1, AdNetwork.TestSuitesShown);
    }
}
