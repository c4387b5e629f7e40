/*
 * Sets up Unity IAP with one non-consumable product that removes ads, starts its purchase only
 * while ads are still on, and after a successful purchase clears the ad flag in both AdManager and
 * the saved data, then saves. The store controller and extension provider are static and are set
 * only by the OnInitialized callback, so initialization runs once per run and purchase or restore
 * calls just log a failure until it completes. Restoring is attempted only on iOS and macOS,
 * through the Apple extension.
 */
using System;
using UnityEngine.Purchasing;
using UnityEngine;

public class IAPManager : MonoBehaviour, IStoreListener
{
	public static string noAds = "remove.ads";


	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.



	private void Start()
	{
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
	}

	public void InitializePurchasing() 
	{
		if (IsInitialized())
		{
			return;
		}

		// Initialization is asynchronous: its result arrives later through OnInitialized or
		// OnInitializeFailed.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		builder.AddProduct (noAds, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);
	}


	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}




	public void BuyNoAds()
	{
		if (SaveLoad.saveLoadScript.listOfSaves.adsOn) {
			BuyProductID (noAds);
		}
	}
		

	void BuyProductID(string productId) 
	{
		if (IsInitialized()) 
		{
			Product product = m_StoreController.products.WithID(productId);

			// A null product means the ID is not in the configured catalog.
			if (product != null && product.availableToPurchase) 
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id)); 
				m_StoreController.InitiatePurchase(product);
			}

			else 
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		// Otherwise ...
		else 
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	public void RestorePurchases() 
	{
		// If Purchasing has not yet been set up ...
		if (!IsInitialized())
		{
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.OSXPlayer) 
		{
			Debug.Log("RestorePurchases started ...");

			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

			// Restored non-consumables are delivered again through ProcessPurchase, which
			// reapplies the ad removal; this callback only logs.
			apple.RestoreTransactions((result) => 
				{
				Debug.Log("RestorePurchases continuing: " + result +". If no further messages, no purchases available to restore.");
				});
		} 
		else 
		{
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}


	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) 
	{
		Debug.Log("OnInitialized: PASS");

		m_StoreController = controller;

		m_StoreExtensionProvider = extensions;
	}


	public void OnInitializeFailed(InitializationFailureReason error) 
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	// Code for proccessing purchases
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) 
	{
		// An ordinal comparison matches the product ID exactly, with no culture or case folding.
		if (String.Equals(args.purchasedProduct.definition.id, noAds, StringComparison.Ordinal)) 
		{
			Debug.Log("NO ADS Bought");
			AdManager.adManager.adsOn = false;
			SaveLoad.saveLoadScript.listOfSaves.adsOn = false;
			SaveLoad.saveLoadScript.save ();
		}
		else 
		{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		// Returning Complete tells the store the purchase is finished and needs no further
		// delivery, and this is returned for unrecognized products too.
		return PurchaseProcessingResult.Complete;
	}


	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) 
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
