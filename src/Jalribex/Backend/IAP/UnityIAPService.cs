/*
 * Implements in-app purchases on Unity IAP. Packages are registered into a lazily built
 * configuration, Initialize hands that configuration to UnityPurchasing, and the store answers
 * through OnInitialized or OnInitializeFailed. Pay stores the caller's callback per product until
 * ProcessPurchase or OnPurchaseFailed takes it out and answers it. Purchases that arrive with no
 * stored callback and are not yet recorded for the local player are collected as restored
 * purchases, and the next restore callback reports them. The local player's record, not the store,
 * decides whether a price has been paid.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Social.Facebook.SimpleJSON;
using Pelsara.Framework.TweakPanel;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

namespace Pelsara.Jalribex.Backend.IAP
{
	[TweakableClass("Backend")]
	public class UnityIAPService : MonoBehaviour, IStoreListener, IInAppPurchaseService
	{
		private bool isInitialized;
		private bool isInitializationFailed;
		private ConfigurationBuilder configurationBuilder;
		private IStoreController storeController;
		private IExtensionProvider storeExtensionProvider;
		private CrossPlatformValidator validator;
		
		/// <summary>
		/// These are backing delegates for the custom event accessors below.
		/// </summary>
		private Action onInitializedEvent;
		private Action onInitializedFailedEvent;

		/// <summary>
		/// Holds one pending callback per product, which blocks a second purchase of the same
		/// product until the first one ends.
		/// </summary>
		private Dictionary<Product, PaymentCallback> productToPurchaseCallback = new Dictionary<Product, PaymentCallback>();
		/// <summary>
		/// Filled by ProcessPurchase and emptied after each restore callback.
		/// </summary>
		private List<RestoredPurchase> restoredPurchases = new List<RestoredPurchase>();
		private bool initializing = false;

		public event Action OnInitializedEvent
		{
			add
			{
				// A handler added after initialization has already finished is called immediately
				// and is still kept for any later dispatch.
				if (isInitialized)
				{
					value();
				}

				onInitializedEvent += value;
			}

			remove
			{
				onInitializedEvent -= value;
			}
		}

		public event Action OnInitializedFailedEvent
		{
			add
			{
				onInitializedFailedEvent += value;
			}

			remove
			{
				onInitializedFailedEvent -= value;
			}
		}

		public bool IsInitialized
		{
			get
			{
				return isInitialized;
			}
		}
		
		/// <summary>
		/// Offline here means only that store initialization failed.
		/// </summary>
		public bool IsOffline
		{
			get
			{
				return isInitializationFailed;
			}
		}

		private ConfigurationBuilder ConfigurationBuilder
		{
			get
			{
				if (configurationBuilder == null)
				{
					// Created on first use, so RegisterPackage can add products before Initialize
					// passes the same builder to the store.
					configurationBuilder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
				}

				return configurationBuilder;
			}
		}
		
		public void RegisterPackage(Package package)
		{
			// Packages priced in anything other than an in-app purchase are ignored.
			if (package.Price.Type != PriceType.InAppPurchase)
			{
				return;
			}
			
			// The product type follows the package: consumable packages become Consumable, and all
			// others become NonConsumable.
			ConfigurationBuilder.AddProduct(package.Price.InAppPurchaseID, package.IsConsumable ? ProductType.Consumable : ProductType.NonConsumable);

			// Adds a tweak panel button that buys this package and logs the result.
			TweakPanel.AddTweakAction(this, () =>
			{
				Pay(package.Price, (result, error) =>
				{
					if (result != PaymentResult.Success)
					{
						Debug.LogError(string.Format("{0}: {1}", result, error));
					}
					else
					{
						Debug.Log(result.ToString());
					}
				});
			}, "Purchase " + package.Price.InAppPurchaseID, DoAfterAction.Refresh);
		}

		public void Initialize() // After adding inAppProducts call initialize
		{

            // The flag stops a second initialization while one is in flight. Both store callbacks
            // clear it, so a failed initialization can be started again.
            if (!initializing)
            {
                initializing = true;

                // Receipts are checked against the Google Play and Apple tangle data and this
                // app's bundle identifier.
                validator = new CrossPlatformValidator(UnityEngine.Purchasing.Security.GooglePlayTangle.Data(), UnityEngine.Purchasing.Security.AppleTangle.Data(), Application.identifier);
                UnityPurchasing.Initialize(this, ConfigurationBuilder);
            }
        }

		public void OnInitializeFailed(InitializationFailureReason error)
		{
		    initializing = false;
			Debug.LogError(string.Format("IAP initialization failed: {0}", error));
			// Nothing on the success path clears this flag.
			isInitializationFailed = true;

			DispatchOnInitializedFailedEvent();
		}
		
		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
		    initializing = false;
            Debug.Log("Initialized IAP");
            // Every store lookup after this point goes through this controller.
            storeController = controller;
			storeExtensionProvider = extensions;

			isInitialized = true;
			DispatchOnInitializedEvent();
		}

		private void DispatchOnInitializedEvent()
		{
			if (onInitializedEvent != null)
			{
				onInitializedEvent();
			}
		}

		private void DispatchOnInitializedFailedEvent()
		{
			if (onInitializedFailedEvent != null)
			{
				onInitializedFailedEvent();
			}
		}

		public void Pay(Price price, PaymentCallback callback)
		{
			BuyProductID(price.InAppPurchaseID, callback);
		}

		private void BuyProductID(string productId, PaymentCallback callback)
		{
			if (!IsInitialized)
			{
				Debug.LogError("BuyProductID " + productId + " FAIL. Not initialized.");

				string error = "IAP Service not initialized";
				// Each failure path calls the callback and then raises the global purchase-failed
				// event with the same error text.
				callback(PaymentResult.Failed, error);
				Events.Purchases.DispatchOnFailed(productId, error);
				return;
			}

			// The product must be both known to the store and available to purchase; otherwise the
			// "ProductID not found" branch runs.
			Product product = storeController.products.WithID(productId);

			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

				if (productToPurchaseCallback.ContainsKey(product))
				{
					Debug.LogError("Purchase for this product already in progress");

					string error = "Payment already in progress";
					callback(PaymentResult.Failed, error);
					Events.Purchases.DispatchOnFailed(productId, error);
					return;
				}

				// The callback is stored before the purchase starts, because the store answers
				// later through ProcessPurchase or OnPurchaseFailed.
				productToPurchaseCallback[product] = callback;

				storeController.InitiatePurchase(product);
			}
			else
			{
				Debug.LogError("BuyProductID: " + productId +
								  " FAIL. Not purchasing product, either is not found or is not available for purchase");

				string error = "ProductID not found";
				callback(PaymentResult.Failed, error);
				Events.Purchases.DispatchOnFailed(productId, error);
			}
		}

		private void SetProductPurchased(string productId)
		{
			// With no local player loaded, the purchase is not recorded anywhere.
			if (LocalPlayer.Instance == null)
			{
				return;
			}

			LocalPlayer.Instance.SetProductPurchased(productId);
		}

		private bool IsProductPurchased(string productId)
		{
			if (LocalPlayer.Instance == null)
			{
				// With no local player loaded, every product counts as not purchased.
				return false;
			}

			return LocalPlayer.Instance.IsProductPurchased(productId);
		}

		// Callback used when the purchase is successful.
		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			// A stored callback means this purchase came from Pay in this session.
			if (productToPurchaseCallback.ContainsKey(e.purchasedProduct))
			{
				PaymentCallback callback = productToPurchaseCallback[e.purchasedProduct];
				// Removing the entry before calling back lets the same product be bought again,
				// even from inside the callback.
				productToPurchaseCallback.Remove(e.purchasedProduct);

				if (!IsReceiptValid(e.purchasedProduct.receipt))
				{
					string error = "Invalid receipt";
					callback(PaymentResult.Failed, error);
					Events.Purchases.DispatchOnFailed(e.purchasedProduct.definition.id, error);
					// Returning Complete tells Unity IAP the transaction is finished, even when
					// the receipt is rejected.
					return PurchaseProcessingResult.Complete;
				}

                // The product is recorded for the local player before the caller hears of success.
                SetProductPurchased(e.purchasedProduct.definition.id);
				callback(PaymentResult.Success, string.Empty);

				string token = GetPurchaseToken(e.purchasedProduct.receipt);
				Events.Purchases.DispatchOnPurchased(e.purchasedProduct.definition.id, e.purchasedProduct.transactionID, token);
            }
			else
			{
                // A purchase with no pending callback is kept only if the player does not own it
                // yet and its receipt validates.
                if (!IsProductPurchased(e.purchasedProduct.definition.id) && IsReceiptValid(e.purchasedProduct.receipt))
                {
                    // It s a restored purchase
                    string purchaseTime = TryGetPurchaseDate(e.purchasedProduct.receipt);
                    RestoredPurchase restoredPurchase = new RestoredPurchase(e.purchasedProduct.definition.id, 
                                                                             e.purchasedProduct.transactionID, 
                                                                             purchaseTime);
                    restoredPurchases.Add(restoredPurchase);
                }
            }

			return PurchaseProcessingResult.Complete;
		}

		private bool IsReceiptValid(string receipt)
		{
			try
			{
				// Validate throws IAPSecurityException when a receipt fails; only that exception
				// type is caught here.
				validator.Validate(receipt);
				return true;
			}
			catch (IAPSecurityException ex)
			{
				Debug.LogError(string.Format("Receipt validation failed: {0}", ex));
				return false;
			}
		}

		private string GetPurchaseToken(string receipt)
		{
			// Returns the token of the first Google Play receipt. When no receipt is from Google
			// Play, as with Apple receipts, it returns an empty string.
			IPurchaseReceipt[] receipts = validator.Validate(receipt);
			foreach (var rec in receipts)
			{
				Debug.Log(rec.productID);
				Debug.Log(rec.purchaseDate);
				Debug.Log(rec.transactionID);

				GooglePlayReceipt google = rec as GooglePlayReceipt;
				if (google != null)
				{
					return google.purchaseToken;
				}
			}

			return string.Empty;
		}

		private string TryGetPurchaseDate(string receipt)
		{
			string purchaseDate = string.Empty;
			try
			{
				purchaseDate = GetPurchaseDate(receipt);
			}
			catch
			{
				// Any exception while reading the date becomes this marker, so recording a
				// restored purchase does not fail.
				purchaseDate = "ERROR_GETTING_DATE";
			}

			return purchaseDate;
		}

		/// <summary>
		/// Scans the raw receipt text for a date field rather than parsing it as JSON. purchaseTime
		/// is preferred over original_purchase_date, and the returned string is either a date or a
		/// marker such as DATE_NOT_FOUND.
		/// </summary>
		private string GetPurchaseDate(string receipt)
		{
			if (string.IsNullOrEmpty(receipt))
			{
				return "DATE_NOT_FOUND_RECEIPT_EMPTY";
			}

			string val = string.Empty;

			int ptIndex = receipt.IndexOf("purchaseTime");
			int otIndex = receipt.IndexOf("original_purchase_date");

			string targetName = string.Empty;
			if (ptIndex > 0)
			{
				targetName = "purchaseTime";
			}
			else if (otIndex > 0)
			{
				targetName = "original_purchase_date";
			}

			if (targetName == string.Empty)
			{
				return "DATE_NOT_FOUND";
			}

			// Only purchaseTime values are read as Unix milliseconds; an original_purchase_date
			// value is returned as the text it was read as.
			bool timeUnixIsMillis = ptIndex > 0;

			int i = receipt.IndexOf(targetName);
			i += targetName.Length;

			// Go from the dictionary item to the value
			while (i < receipt.Length && receipt[i] != ':')
			{
				i++;
			}

			// Steps past the colon, so copying starts at the value.
			i++;

			// Now copy the value; start the first quote
			bool inQuotes = false;
			// Copies characters until a comma or closing brace that lies outside quotes. For the
			// text purchaseTime":1500, it copies 1500.
			while (i < receipt.Length && (inQuotes || (receipt[i] != ',' && receipt[i] != '}')))
			{
				if (receipt[i] == '"')
				{
					inQuotes = !inQuotes;
				}

				val += receipt[i];
				i++;
			}

			// Strips surrounding spaces, quotes and backslashes, so a value written with escaped
			// quotes such as \"abc\" comes out as abc.
			val = val.Trim(new char[] { ' ', '"', '\\' });
			if (string.IsNullOrEmpty(val))
			{
				return "DATE_EMPTY";
			}

			if (timeUnixIsMillis)
			{
				long timeUnixMillis;
				if (!long.TryParse(val, out timeUnixMillis))
				{
					return "COULD_NOT_PARSE_DATE";
				}

				DateTime convDateTime = DateTime.MinValue;

				DateTime dt1970 = new DateTime(1970, 1, 1);
				// The millisecond count is added to the 1970 epoch; for example, a value of 1500
				// gives the epoch plus 1.5 seconds.
				convDateTime = dt1970.AddMilliseconds(timeUnixMillis);

				// The date is formatted as an XML date-time string in UTC serialization mode.
				val = XmlConvert.ToString(convDateTime, XmlDateTimeSerializationMode.Utc);
			}

			return val;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
		{
			// A failure for a product with no pending callback is ignored and raises no event.
			if (productToPurchaseCallback.ContainsKey(product))
			{
				string error = reason.ToString();
				PaymentCallback callback = productToPurchaseCallback[product];
				productToPurchaseCallback.Remove(product);

				// Only a user cancel maps to Cancelled; every other reason is a plain failure.
				callback(reason == PurchaseFailureReason.UserCancelled ? PaymentResult.Cancelled : PaymentResult.Failed, error);

				Events.Purchases.DispatchOnFailed(product.definition.id, error);
			}
		}

		public void RestorePurchases(RestorePurchasesCallback callback)
		{
			if (!IsInitialized)
			{
				Debug.Log("RestorePurchases FAIL. Not initialized.");
				// When the store is not initialized, the callback is never called.
				return;
			}

			// Restore purchases only on Apple platforms (there is no genuine case when purchases restores on Android)
			if (Application.platform == RuntimePlatform.IPhonePlayer ||
				Application.platform == RuntimePlatform.OSXPlayer)
			{
				Debug.Log("RestorePurchases started ...");
                // Cleared before the Apple restore, so the callback reports only what
                // ProcessPurchase collects while RestoreTransactions runs.
                restoredPurchases.Clear();
                IAppleExtensions apple = storeExtensionProvider.GetExtension<IAppleExtensions>();
				apple.RestoreTransactions((result) => DispatchRestorePurchasesCallback(result, callback));
			}
			else
			{
				// On other platforms success is reported at once, along with any purchases
				// ProcessPurchase has already collected.
				DispatchRestorePurchasesCallback(true, callback);
			}
		}

		private void DispatchRestorePurchasesCallback(bool result, RestorePurchasesCallback callback)
		{
            for (int i = restoredPurchases.Count - 1; i >= 0; i--)
            {
                var rp = restoredPurchases[i];
                // Each collected purchase is recorded for the local player before the caller is
                // told.
                if (!IsProductPurchased(rp.ProductID))
                {
                    SetProductPurchased(rp.ProductID);
                }
            }
			// A copy is passed, so the Clear below does not empty the list the callback received.
			callback(result, new List<RestoredPurchase>(restoredPurchases));

            restoredPurchases.Clear();
		}

        [TweakAction]
        private void RestorePurchases()
        {
            RestorePurchases((success, ids) =>
            {
                if (!success)
                {
                    Debug.LogError("Restore purchases failed");
                    return;
                }

                Debug.LogFormat("Restored {0} purchases", ids.Count);
                for (int i = 0; i < ids.Count; i++)
                {
                    Debug.Log(string.Format("Restored purchase: {0}", ids[i]));
                }
            });
        }

        public string GetDisplayName(Price price)
		{
			if (!IsInitialized)
			{
				return "Store not initialized";
			}

			// The store's localized title is shown, minus any trailing parenthesized part.
			Product product = storeController.products.WithID(price.InAppPurchaseID);
			if (product == null)
			{
				return "Product not found in IAP backend";
			}

			return RemoveGameTitleFromIAPName(product.metadata.localizedTitle);
		}

        private static string RemoveGameTitleFromIAPName(string localizedTitle)
		{
			// Title is normalized and game name removed
			localizedTitle = localizedTitle.Trim();
			// Cuts from the last opening parenthesis, so "Gold Pack (My Game)" becomes "Gold
			// Pack".
			if (localizedTitle.EndsWith(")"))
			{
				int startIndx = localizedTitle.LastIndexOf('(');
				localizedTitle = localizedTitle.Substring(0, startIndx).TrimEnd();
			}

			return localizedTitle;
		}

        public string GetDisplayPrice(Price price)
		{
			if (!IsInitialized)
			{
				return "Store not initialized";
			}

			Product product = storeController.products.WithID(price.InAppPurchaseID);
			if (product == null)
			{
				return "Product not found in IAP backend";
			}
			
			// When the store gives no price string, the price falls back to the ISO code plus two
			// decimals, such as "USD 0.99". With no code either, it uses the current culture's
			// currency format.
			if (product.metadata.localizedPriceString == null)
			{
				if (product.metadata.isoCurrencyCode == null)
				{
					return product.metadata.localizedPrice.ToString("C");
				}

				return product.metadata.isoCurrencyCode + " " + product.metadata.localizedPrice.ToString("0.00");
			}

			return product.metadata.localizedPriceString;
		}

		public bool IsPriceValid(Price price)
		{
		    if (!IsInitialized)
		    {
		        return false;
		    }
		    
            Product product = storeController.products.WithID(price.InAppPurchaseID);
		    if (product == null)
		    {
		        return false;
		    }

		    // The store only has to know the product; whether it is available to purchase is not
		    // checked here.
		    return true;
		}

	    public bool HasPaidPrice(Price price)
	    {
            // This reads the local player's record only, so it does not ask the store.
            return IsProductPurchased(price.InAppPurchaseID);
	    }
    }
}
