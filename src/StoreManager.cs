using UnityEngine.Purchasing;

/// <summary>
/// The billing service's listener: it builds the products, initializes purchasing and hands every
/// answer on to the store.
/// </summary>
public class StoreManager : IStoreListener
{
	public static StoreManager Instance;

	public IApp_StoreManager App = new App_StoreManager();

	public IStoreController Controller;

	/// <summary>
	/// Starts the store once a run.
	/// </summary>
	public static void Init()
	{
		if (Instance != null)
			return;
		Instance = new StoreManager();
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		Instance.App.InitializePurchasing(builder);
		UnityPurchasing.Initialize(Instance, builder);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Controller = controller;
		App.InitializeSuccess(controller, extensions);
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		App.InitializeFailed(error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		App.PurchaseSuccess(e);
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		App.PurchaseFailed(product, failureReason);
	}
}
