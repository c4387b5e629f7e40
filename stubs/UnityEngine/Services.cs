// Plain stand-ins for the ad service and the app store, not the real services: no ad is shown
// and nothing is bought. The store answers every purchase unpaid; only a test's own call to
// UnityPurchasing.answerPaidOnceInTest makes the next one paid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;

		// Closes at the next frame.
		public static bool isShowing { get; internal set; }

		public static void Initialize (string gameId) {
			initialized = true;
		}

		public static bool IsReady () {
			return initialized;
		}

		public static void Show () {
			Console.WriteLine ("ad service: an ad is shown");
			isShowing = true;
		}
	}
}

namespace UnityEngine.Purchasing {
	public enum ProductType {
		NonConsumable
	}

	public enum InitializationFailureReason {
		PurchasingUnavailable
	}

	public enum PurchaseProcessingResult {
		Complete
	}

	public enum PurchaseFailureReason {
		PaymentDeclined
	}

	public class ProductDefinition {
		public string id { get; internal set; }
		public string storeSpecificId { get; internal set; }
	}

	public class Product {
		public ProductDefinition definition { get; internal set; }
		public bool availableToPurchase { get; internal set; }
	}

	public class ProductCollection {
		internal readonly List<Product> all = new List<Product> ();

		public Product WithID (string id) {
			return all.Find (product => product.definition.id == id);
		}
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct { get; internal set; }
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IStoreExtension {
	}

	public interface IAppleExtensions : IStoreExtension {
		void RestoreTransactions (Action<bool> callback);
	}

	public interface IExtensionProvider {
		T GetExtension<T> () where T : IStoreExtension;
	}

	public interface IStoreListener {
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args);
		void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason);
	}

	public class StandardPurchasingModule {
		public static StandardPurchasingModule Instance () {
			return new StandardPurchasingModule ();
		}
	}

	public class ConfigurationBuilder {
		internal readonly ProductCollection products = new ProductCollection ();

		public static ConfigurationBuilder Instance (StandardPurchasingModule module) {
			return new ConfigurationBuilder ();
		}

		public ConfigurationBuilder AddProduct (string id, ProductType type) {
			ProductDefinition definition = new ProductDefinition { id = id, storeSpecificId = id };
			products.all.Add (new Product { definition = definition, availableToPurchase = true });
			return this;
		}
	}

	public static class UnityPurchasing {
		static bool answerPaid;

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder) {
			Store store = new Store { listener = listener, products = builder.products };
			listener.OnInitialized (store, store);
		}

		// For tests only: the next purchase is answered paid.
		public static void answerPaidOnceInTest () {
			answerPaid = true;
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions {
			public IStoreListener listener;

			public ProductCollection products { get; set; }

			public void InitiatePurchase (Product product) {
				Console.WriteLine ("store: purchase of " + product.definition.id + " asked");
				if (answerPaid) {
					answerPaid = false;
					listener.ProcessPurchase (new PurchaseEventArgs { purchasedProduct = product });
				} else {
					listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
				}
			}

			public T GetExtension<T> () where T : IStoreExtension {
				return (T)(object)this;
			}

			// Nothing was ever bought through this stand-in.
			public void RestoreTransactions (Action<bool> callback) {
				callback (false);
			}
		}
	}
}
