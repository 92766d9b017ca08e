/*
 * Connects Unity IAP store callbacks to the game's catalog in Master.StoreItems.
 * InitializePurchasing registers the catalog, and InitializeSuccess copies localized prices and
 * replays existing receipts through ManualRestore. PurchaseProduct records in m_isRealPurchase
 * whether a purchase was started by the user; PurchaseSuccess reads that flag to decide on
 * analytics, and every completion path resets it. Restores and purchases both append unlocks to
 * the semicolon-separated PlayerPrefs list "PurchasedItems", rebuild Master.PurchasedItems,
 * reinitialize scenarios, aircraft and play boxes, and switch the menu view when the Store view is
 * open.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;
using System.Linq;

public class App_StoreManager : IApp_StoreManager
{
    /// <summary>
    /// Only PurchaseProduct can set this true; PurchaseSuccess sends analytics only while it is
    /// true, and PurchaseSuccess, PurchaseFailed and RestorePurchases all put it back to false.
    /// </summary>
    private bool m_isRealPurchase = false;

    /// <summary>
    /// Used both as the analytics type label and as the PlayerPrefs key that stores the selected
    /// scenario.
    /// </summary>
    private const string kScenario = "Scenario";
    private const string kAircraft = "Aircraft";

    #region IStoreListener

    /// <summary>
    /// Every catalog item is registered as non-consumable under its catalog ID, mapped to the same
    /// FullProductID on each of the four stores.
    /// </summary>
    public void InitializePurchasing(ConfigurationBuilder builder)
    {
        foreach (StoreItem item in Master.StoreItems)
        {
            builder.AddProduct(item.ID, ProductType.NonConsumable, new IDs() {
                                        { item.FullProductID, AppleAppStore.Name },
                                        { item.FullProductID, GooglePlay.Name },
                                        { item.FullProductID, MacAppStore.Name },
                                        { item.FullProductID, WinRT.Name } });
        }
    }
    public void InitializeSuccess(IStoreController controller, IExtensionProvider extensions)
    {
        Product[] products = controller.products.all;
        foreach (Product product in products)
        {
            // Only catalog items receive a price; products with no matching ID are still passed on
            // to ManualRestore.
            StoreItem storeItem = Master.StoreItems.FirstOrDefault(a => a.ID == product.definition.id);
            if (storeItem != null)
                storeItem.FormattedPrice = product.metadata.localizedPriceString;

            // Each product that already has a receipt is unlocked here, so owned items come back
            // at startup without a restore request.
            ManualRestore(product);
        }
    }

    /// <summary>
    /// Does nothing for products without a receipt. After the catalog lookup it works with
    /// storeItem.ProductID instead of the store definition ID.
    /// </summary>
    private void ManualRestore(Product product)
    {
        if (product.hasReceipt)
        {
            // In the lite build, owning any product turns ads off.
            if (Master.LiteVersion)
            {
                Master.OriginalAds = false;
                Master.Ads = false;
            }

            string productID = product.definition.id;

            StoreItem storeItem = Master.StoreItems.FirstOrDefault(a => a.ID == productID);
            if (storeItem != null)
            {
                productID = storeItem.ProductID;

                // If "a;b" is saved and the item's Scenarios is "c;d", the stored list becomes
                // "a;b;c;d" and Master.PurchasedItems becomes [a, b, c, d]. When nothing is saved
                // yet, no leading separator is added.
                if(!Master.PurchasedItems.Contains(productID))
                {
                    string purchasedItemsString = PlayerPrefs.GetString("PurchasedItems", string.Empty);
                    if (!string.IsNullOrEmpty(purchasedItemsString))
                        purchasedItemsString += ";";

                    if (!string.IsNullOrEmpty(storeItem.Scenarios))
                        purchasedItemsString += storeItem.Scenarios;
                    else
                        purchasedItemsString += productID;

                    PlayerPrefs.SetString("PurchasedItems", purchasedItemsString);
                    Master.PurchasedItems = purchasedItemsString.Split(';').ToList();
                }

                // These run even when the item was already listed, so derived scenario, aircraft
                // and play-box state is rebuilt on every receipt.
                Master.InitScenarios();
                Master.InitAircrafts();

                PlayBox.LoadPlayBoxes();

                // Navigation happens only in the "menu" scene while the Store view is active. The
                // flight-sim products open FlightSimulator, scenario bundles open Career, and
                // anything else opens Home.
                if (Application.loadedLevelName == "menu" && MenuMaster.instance != null && MenuMaster.instance.ActiveMenuView.name == "Store")
                {
                    if (productID == "it.cyvavan.f18carrierlandingii.scenarios.flightsim" || productID == "scenarios.flightsim")
                        MenuMaster.instance.LoadView("FlightSimulator");
                    else if (storeItem != null && !string.IsNullOrEmpty(storeItem.Scenarios))
                    {
                        // For Scenarios "c;d" this selects "c" and saves it, so Career opens on
                        // the first scenario of the bundle.
                        Master.Scenario = storeItem.Scenarios.Split(';')[0];
                        PlayerPrefs.SetString(kScenario, Master.Scenario);
                        MenuMaster.instance.LoadView("Career");
                    }
                    else
                        MenuMaster.instance.LoadView("Home");
                }
            }
        }
    }

    public void InitializeFailed(InitializationFailureReason error)
    {
    }

    /// <summary>
    /// The result arrives later through PurchaseSuccess or PurchaseFailed. An ID not found in the
    /// catalog does nothing.
    /// </summary>
    public void PurchaseProduct(string productId, bool isRealPurchase)
    {
        m_isRealPurchase = isRealPurchase;
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            StoreItem storeItem = Master.StoreItems.FirstOrDefault(a => a.ID == productId);
            if (storeItem != null)
            {
                // A downloadable item whose required version differs from its content version is
                // not sold; the user gets an update prompt with the market link instead.
                if (storeItem.Downloadable && storeItem.DownloadRequiredVersion != storeItem.DownloadContentVersion)
                {
                    productId = string.Empty;
                    MenuInfoBox.showMessageIfInstanceAvailable(Localization.Get("STORE_UPDATEAPPFORBUY"), Master.MarketUrl);
                }
                else
                {
                    MenuInfoBox.showMessageIfInstanceAvailable(Localization.Get("STORE_PURCH"), string.Empty);
                    StoreManager.Instance.Controller.InitiatePurchase(productId);
                    productId = string.Empty;
                }
            }
        }
        else
            MenuInfoBox.showMessageIfInstanceAvailable(Localization.Get("STORE_NOINTERNET"), string.Empty);
    }

    public void PurchaseSuccess(PurchaseEventArgs args)
    {
        // Any successful purchase turns ads off, including in the full build.
        Master.Ads = false;

        string productId = args.purchasedProduct.definition.id;
        StoreItem storeItem = Master.StoreItems.FirstOrDefault(s => s.ID == productId);

        string type = string.Empty;
        // The item is tagged Scenario for analytics if it carries scenarios, and Aircraft
        // otherwise.
        if (!string.IsNullOrEmpty(storeItem.Scenarios))
        {
            type = kScenario;
        }
        else
        {
            type = kAircraft;
        }
        if (m_isRealPurchase)
        {
            RAnalytics.DesignEvents("SHOP", "Buy", productId, MenuViewStore.GAProductID);
            RAnalytics.DesignEvents("SHOP", "BuyFromID", MenuViewStore.GAProductID, productId);

            // The receipt is JSON whose Payload field is itself JSON text, so it is decoded twice.
            // If the json or signature keys are missing, empty strings are sent.
            var pur = GameAnalyticsSDK.Utilities.GA_MiniJSON.JsonDecode(args.purchasedProduct.receipt) as System.Collections.Hashtable;
            var purPayload = GameAnalyticsSDK.Utilities.GA_MiniJSON.JsonDecode(pur["Payload"].ToString()) as System.Collections.Hashtable;
            string json = purPayload.ContainsKey("json") ? purPayload["json"].ToString() : string.Empty;
            string signature = purPayload.ContainsKey("signature") ? purPayload["signature"].ToString() : string.Empty;
            // The price is sent as whole minor units: 4.99 × 100 = 499, and decimal.ToInt32 drops
            // any remaining fraction.
            RAnalytics.BusisnessEvents(args.purchasedProduct.metadata.isoCurrencyCode, decimal.ToInt32(args.purchasedProduct.metadata.localizedPrice * 100), type, args.purchasedProduct.definition.id, MenuViewStore.SourceView, json, signature);
        }

        if (!Master.PurchasedItems.Contains(productId))
        {
            string purchasedItemsString = PlayerPrefs.GetString("PurchasedItems", string.Empty);
            if (!string.IsNullOrEmpty(purchasedItemsString))
                purchasedItemsString += ";";

            if (!string.IsNullOrEmpty(storeItem.Scenarios))
                purchasedItemsString += storeItem.Scenarios;
            else
                purchasedItemsString += productId;

            PlayerPrefs.SetString("PurchasedItems", purchasedItemsString);
            Master.PurchasedItems = purchasedItemsString.Split(';').ToList();
        }

        Master.InitScenarios();
        Master.InitAircrafts();

        PlayBox.LoadPlayBoxes();

        if (Application.loadedLevelName == "menu" && MenuMaster.instance != null && MenuMaster.instance.ActiveMenuView.name == "Store")
        {
            if (productId == "it.cyvavan.f18carrierlandingii.scenarios.flightsim" || productId == "scenarios.flightsim")
                MenuMaster.instance.LoadView("FlightSimulator");
            else if (storeItem != null && !string.IsNullOrEmpty(storeItem.Scenarios))
            {
                Master.Scenario = storeItem.Scenarios.Split(';')[0];
                PlayerPrefs.SetString(kScenario, Master.Scenario);
                MenuMaster.instance.LoadView("Career");
            }
            else
                MenuMaster.instance.LoadView("Home");

            // The activation message is shown only when the Store view was open.
            MenuInfoBox.showMessageIfInstanceAvailable(Localization.Get("ProductActivated"), string.Empty);
        }

        m_isRealPurchase = false;
    }

    public void PurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // A duplicate transaction means the product is already owned, so it is unlocked
            // through ManualRestore; the error message is still shown.
            if (failureReason == PurchaseFailureReason.DuplicateTransaction)
                ManualRestore(product);
            MenuInfoBox.showMessageIfInstanceAvailable(Localization.Get("STORE_PURCHERR"), string.Empty);
        }
        else
            MenuInfoBox.showMessageIfInstanceAvailable(Localization.Get("STORE_NOINTERNET"), string.Empty);
        m_isRealPurchase = false;
    }

    /// <summary>
    /// Shows a message but makes no store call itself. It stops at the first unpurchased
    /// downloadable item that needs an app update, before the restoring message appears.
    /// </summary>
    public void RestorePurchases()
    {
        m_isRealPurchase = false;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            MenuInfoBox.showMessageIfInstanceAvailable(Localization.Get("STORE_NOINTERNET"), string.Empty);
            return;
        }
        foreach (StoreItem s in Master.StoreItems)
        {
            if (!s.isPurchased && s.Downloadable && s.DownloadRequiredVersion != s.DownloadContentVersion)
            {
                MenuInfoBox.showMessageIfInstanceAvailable(Localization.Get("STORE_UPDATEAPP"), Master.MarketUrl);
                return;
            }
        }
        MenuInfoBox.showMessageIfInstanceAvailable(Localization.Get("STORE_RESTORING"), string.Empty);
    }

    public void RestoreSuccess()
    {
    }

    public void RestoreFailed()
    {
        MenuInfoBox.showMessageIfInstanceAvailable(Localization.Get("STORE_PURCHERR"), string.Empty);
    }

    #endregion
}
