using System.Linq;
using DeadMosquito.AndroidGoodies;
using UnityEngine;
using Xunit;
using Platforms = AppVersion.Platforms;
using Versions = AppVersion.Versions;

public class CatalogTests : Hosted
{
    public override void Dispose() { AndroidUtils.InstalledPackages.Clear(); base.Dispose(); }

    [Fact]
    public void CatalogLooksUpAppsAndEditions()
    {
        App game = CyvavanApps.GetApp("com.example.flightgame.ios");
        Assert.Equal("Flight Game", game.Name);
        Assert.Null(CyvavanApps.GetApp("com.example.missing"));
        Assert.Equal(2, game[Platforms.Android].Length);
        Assert.Equal(2, game[Versions.Pro].Length);
        Assert.Equal("com.example.flightgame.ios", game[Platforms.iOS, Versions.Pro].Single().BundleId);
        Assert.Empty(game[Platforms.Mac, Versions.Pro]);
        Assert.Equal("Flight Game Pro", game[Platforms.Android, "com.example.flightgame.pro"].Name);
        Assert.Null(game[Platforms.iOS, "com.example.flightgame.pro"]);
        Assert.True(game.HasPlatformVersion(Platforms.iOS));
        Assert.False(game.HasPlatformVersion(Platforms.WindowsStore));
        Assert.True(game.HasVersion(Platforms.Android, Versions.Lite));
        Assert.False(game.HasVersion(Platforms.iOS, Versions.Lite));
        Assert.True(game.HasBundleId("com.example.flightgame.pro"));
        Assert.False(game.HasBundleId("COM.EXAMPLE.FLIGHTGAME.PRO"));

        Assert.Equal(2, CyvavanApps.GetApps().Length);
        Assert.Equal(new[] { "Flight Game" }, CyvavanApps.GetApps(Platforms.Android).Select(a => a.Name));
        Assert.Equal(2, CyvavanApps.GetApps(Platforms.iOS).Length);
        Assert.Equal(5, CyvavanApps.GetAppVersions().Length);
        Assert.Equal(2, CyvavanApps.GetAppVersions(Platforms.iOS).Length);
        Assert.Equal(CyvavanApps.GetApps().Select(a => a.Name), CyvavanApps.GetStoreApps().Apps.Select(a => a.Name));
        Assert.Same(game, CyvavanApps.GetStoreApps().Apps[0]);
    }

    [Fact]
    public void AnAppIsInstalledWhenAnyEditionForThisPlatformIs()
    {
        App game = CyvavanApps.GetThisApp(), puzzle = CyvavanApps.GetApp("com.example.puzzle");
        Assert.Equal(AppVersion.InstallationState.INSTALLED, game.IsInstalled());
        Assert.Equal(AppVersion.InstallationState.NOT_INSTALLED, game[Platforms.Android, "com.example.flightgame.pro"].IsInstalled());
        AndroidUtils.InstalledPackages.Add("com.example.puzzle");
        Assert.Equal(AppVersion.InstallationState.INSTALLED, puzzle.Versions[0].IsInstalled());
        Assert.Equal(AppVersion.InstallationState.NOT_INSTALLED, puzzle.IsInstalled());
    }

    [Fact]
    public void ThisAppIsFoundByIdentifierOrProductName()
    {
        Assert.Equal(Platforms.Android, CyvavanApps.GetCurrentPlatform());
        Assert.Equal("Flight Game", CyvavanApps.GetThisApp().Name);
        Assert.Equal(Versions.Lite, CyvavanApps.GetThisAppVersion().Version);
        Assert.True(Master.LiteVersion);
        Assert.Equal("https://store.example.com/flightgame", Master.MarketUrl);
        string id = Application.identifier;
        try
        {
            Application.identifier = "com.example.other";
            Assert.Equal(Versions.Lite, CyvavanApps.GetThisAppVersion().Version);
            Application.productName = "Another Game";
            Assert.Null(CyvavanApps.GetThisApp());
            Assert.False(Master.LiteVersion);
        }
        finally { Application.identifier = id; Application.productName = "Flight Game"; }
    }
}
