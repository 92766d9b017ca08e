using UnityEngine.Purchasing;

/// <summary>
/// What the store does with the billing service's answers and the player's requests.
/// </summary>
public interface IApp_StoreManager
{
	void InitializePurchasing(ConfigurationBuilder builder);
	void InitializeSuccess(IStoreController controller, IExtensionProvider extensions);
	void InitializeFailed(InitializationFailureReason error);
	void PurchaseProduct(string productId, bool isRealPurchase);
	void PurchaseSuccess(PurchaseEventArgs args);
	void PurchaseFailed(Product product, PurchaseFailureReason failureReason);
	void RestorePurchases();
	void RestoreSuccess();
	void RestoreFailed();
}
