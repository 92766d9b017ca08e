/*
 * Tests the in-app store through a test host. Each test loads the menu scene with a locked PlayBox
 * for the tornado product, then calls the store manager's app-facing methods. It checks the
 * MenuInfoBox message, saved PlayerPrefs, item flags, ad flags, the active menu view and the
 * recorded analytics events. The constructor resets the store singleton, the fake paid receipts
 * and the analytics log, and selects the Store menu. Dispose clears receipts and restores
 * reachability and the menu. A receipt in UnityPurchasing.PaidReceipts is what makes a product
 * count as paid, both when the store starts up and when a purchase is made.
 */
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : Hosted
{
    /// <summary>
    /// A GooglePlay receipt whose Payload nests a JSON string with json "{}" and signature "sig".
    /// These inner values reappear in the business event as "receipt:{} signature:sig".
    /// </summary>
    const string Receipt = "{\"Store\":\"GooglePlay\",\"Payload\":\"{\\\"json\\\":\\\"{}\\\",\\\"signature\\\":\\\"sig\\\"}\"}";

    public StoreTests()
    {
        Scenes.Register();
        // Cleared so each test starts without a store manager left over from an earlier test.
        StoreManager.Instance = null;
        UnityPurchasing.PaidReceipts.Clear();
        GameAnalytics.Events.Clear();
        Master.ActiveMenu = "Store";
    }

    public override void Dispose()
    {
        UnityPurchasing.PaidReceipts.Clear();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Master.ActiveMenu = string.Empty;
        base.Dispose();
    }

    static StoreItem Item(string id) => Master.StoreItems.Single(i => i.ID == id);
    static string Shown => GameObject.Find("MenuInfoBox").GetComponent<UILabel>().text;
    static IApp_StoreManager Store => StoreManager.Instance.App;

    /// <summary>
    /// Runs one frame after building the box so the scene's startup code runs before any assertion.
    /// The box is returned so tests can check whether its lock was hidden.
    /// </summary>
    static PlayBox OpenStore()
    {
        Engine.LoadScene("menu");
        var box = new GameObject("box").AddComponent<PlayBox>();
        box.ProductID = "aircraft.tornado";
        box.Lock = new GameObject("lock");
        Engine.Frame();
        return box;
    }

    [Theory]
    [InlineData("aircraft.tornado", "Home", "aircraft.tornado")]
    [InlineData("scenarios.flightsim", "FlightSimulator", "flightsim")]
    [InlineData("scenarios.islands", "Career", "islands;volcano")]
    public void InitializationPricesEveryItemAndRestoresWhatHasReceipts(string id, string view, string saved)
    {
        // Example: a receipt for scenarios.islands saves "islands;volcano", switches to the Career
        // view and sets Scenario to "islands".
        UnityPurchasing.PaidReceipts[id] = Receipt;
        var box = OpenStore();
        Assert.All(Master.StoreItems, i => Assert.Equal("$0.99", i.FormattedPrice));
        Assert.Equal(saved, PlayerPrefs.GetString("PurchasedItems"));
        Assert.True(Item(id).isPurchased);
        // The lock hides only when the restored item is the box's own product.
        Assert.Equal(id == "aircraft.tornado", !box.Lock.activeSelf);
        Assert.Equal(view, MenuMaster.instance.ActiveMenuView.name);
        Assert.False(Master.Ads || Master.OriginalAds);
        if (view == "Career") Assert.Equal("islands", PlayerPrefs.GetString("Scenario"));
    }

    [Fact]
    public void NothingIsRestoredWithoutReceiptsAndALiteEditionKeepsItsAds()
    {
        var box = OpenStore();
        Assert.Empty(PlayerPrefs.GetString("PurchasedItems"));
        Assert.True(box.Lock.activeSelf && Master.Ads);
        Assert.Equal("Store", MenuMaster.instance.ActiveMenuView.name);
    }

    [Fact]
    public void PurchaseRequestsShowTheirMessages()
    {
        OpenStore();
        Store.PurchaseProduct("aircraft.tornado", true);
        Assert.Equal("Purchasing...", Shown);
        Store.PurchaseProduct("scenarios.islands", true);
        Assert.Equal("Update the app to buy this item.", Shown);
        // Dismisses the update prompt before the next request.
        GameObject.Find("MenuInfoBox").SendMessage("OK");
        Application.internetReachability = NetworkReachability.NotReachable;
        Store.PurchaseProduct("aircraft.tornado", true);
        Assert.Equal("No internet connection.", Shown);
    }

    [Fact]
    public void APaidPurchaseIsReportedUnlockedAndActivated()
    {
        OpenStore();
        MenuViewStore.GAProductID = "banner";
        MenuViewStore.SourceView = "game_end";
        Store.PurchaseProduct("aircraft.tornado", true);
        // This frame lets the purchase finish. With no receipt yet, it fails.
        Engine.Frame();
        Assert.Equal("The purchase could not be completed.", Shown);
        UnityPurchasing.PaidReceipts["aircraft.tornado"] = Receipt;
        Store.PurchaseProduct("aircraft.tornado", true);
        Engine.Frame();
        // Two design events carry the product and the GA product ID in both orders. The business
        // event carries the 99-cent USD price, the item type, the source view and the receipt
        // parts.
        Assert.Equal(new[] { "design SHOP:Buy:aircraft.tornado:banner", "design SHOP:BuyFromID:banner:aircraft.tornado",
            "business USD 99 Aircraft aircraft.tornado game_end receipt:{} signature:sig" }, GameAnalytics.Events);
        Assert.True(Item("aircraft.tornado").isPurchased);
        Assert.False(Master.Ads);
        Assert.Equal("Home", MenuMaster.instance.ActiveMenuView.name);
        Assert.Equal("Your purchase is now active.", Shown);
    }

    [Fact]
    public void FailuresAndRestoresShowTheirMessages()
    {
        OpenStore();
        UnityPurchasing.PaidReceipts["aircraft.tornado"] = Receipt;
        // Even a DuplicateTransaction failure saves the item as purchased when a receipt exists,
        // yet the failure message still shows.
        Store.PurchaseFailed(StoreManager.Instance.Controller.products.WithID("aircraft.tornado"), PurchaseFailureReason.DuplicateTransaction);
        Assert.Equal("aircraft.tornado", PlayerPrefs.GetString("PurchasedItems"));
        Assert.Equal("The purchase could not be completed.", Shown);
        Store.RestorePurchases();
        Assert.Equal("Update the app to restore all your purchases.", Shown);
        // Once scenarios.islands is marked purchased, restoring no longer asks for an update.
        Item("scenarios.islands").isPurchased = true;
        Store.RestorePurchases();
        Assert.Equal("Restoring your purchases...", Shown);
        Store.RestoreFailed();
        Assert.Equal("The purchase could not be completed.", Shown);
        Application.internetReachability = NetworkReachability.NotReachable;
        Store.RestorePurchases();
        Assert.Equal("No internet connection.", Shown);
    }
}
