// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing stand-in. The store lists the builder's products with the prices of Resources/Purchasing/StoreProducts.json and answers every purchase unpaid (PaymentDeclined); only a test's own StandInStore.AllowNextPurchase lets one purchase through.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}

	public interface IPurchasingModule
	{
	}

	public interface IStoreExtension
	{
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions( Action<bool> callback );
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IStoreController
	{
		ProductCollection products { get; }

		void InitiatePurchase( Product product );
	}

	public interface IStoreListener
	{
		void OnInitializeFailed( InitializationFailureReason error );

		PurchaseProcessingResult ProcessPurchase( PurchaseEventArgs e );

		void OnPurchaseFailed( Product i, PurchaseFailureReason p );

		void OnInitialized( IStoreController controller, IExtensionProvider extensions );
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

		private StandardPurchasingModule() { }

		public static StandardPurchasingModule Instance()
		{
			return instance;
		}
	}

	public class ProductDefinition
	{
		public ProductDefinition( string id, ProductType type )
		{
			this.id = id;
			storeSpecificId = id;
			this.type = type;
		}

		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductType type { get; private set; }
	}

	public class ProductMetadata
	{
		public ProductMetadata( string priceString, string title, string description, string currencyCode, decimal localizedPrice )
		{
			localizedPriceString = priceString;
			localizedTitle = title;
			localizedDescription = description;
			isoCurrencyCode = currencyCode;
			this.localizedPrice = localizedPrice;
		}

		public string localizedPriceString { get; private set; }
		public string localizedTitle { get; private set; }
		public string localizedDescription { get; private set; }
		public string isoCurrencyCode { get; private set; }
		public decimal localizedPrice { get; private set; }
	}

	public class Product
	{
		internal Product( ProductDefinition definition, ProductMetadata metadata, bool availableToPurchase )
		{
			this.definition = definition;
			this.metadata = metadata;
			this.availableToPurchase = availableToPurchase;
		}

		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; private set; }
		public string transactionID { get; internal set; }
		public string receipt { get; internal set; }
		public bool hasReceipt { get { return !string.IsNullOrEmpty( receipt ); } }
	}

	public class ProductCollection
	{
		private readonly List<Product> products;

		internal ProductCollection( List<Product> products )
		{
			this.products = products;
		}

		public Product[] all { get { return products.ToArray(); } }

		/// <summary>
		/// Null for an id the store doesn't list.
		/// </summary>
		public Product WithID( string id )
		{
			return products.FirstOrDefault( p => p.definition.id == id );
		}
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs( Product purchasedProduct )
		{
			this.purchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct { get; private set; }
	}

	public class ConfigurationBuilder
	{
		private readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		private ConfigurationBuilder() { }

		public static ConfigurationBuilder Instance( IPurchasingModule first, params IPurchasingModule[] rest )
		{
			return new ConfigurationBuilder();
		}

		internal IList<ProductDefinition> productsList { get { return definitions; } }

		/// <summary>
		/// Adding an id twice keeps the first definition.
		/// </summary>
		public ConfigurationBuilder AddProduct( string id, ProductType type )
		{
			if( definitions.All( p => p.id != id ) )
			{
				definitions.Add( new ProductDefinition( id, type ) );
			}

			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// Asks the stand-in store for the builder's products and answers the listener at once:
		/// initialized when at least one of them is on sale, NoProductsAvailable otherwise.
		/// </summary>
		public static void Initialize( IStoreListener listener, ConfigurationBuilder builder )
		{
			var store = new StandInStore( listener, builder.productsList );

			if( !store.products.all.Any( p => p.availableToPurchase ) )
			{
				listener.OnInitializeFailed( InitializationFailureReason.NoProductsAvailable );
				return;
			}

			listener.OnInitialized( store, store );
		}
	}

	/// <summary>
	/// The store: its product list and prices come from Resources/Purchasing/StoreProducts.json
	/// (an array of { id, title, description, price, currency }); products it doesn't list are not
	/// on sale. Purchases answer unpaid unless a test has allowed the product first.
	/// </summary>
	public class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		private const string CatalogPath = "Purchasing/StoreProducts";

		private class Listing
		{
			public string id = null;
			public string title = null;
			public string description = null;
			public decimal price = 0;
			public string currency = null;
		}

		private static readonly List<string> allowedPurchases = new List<string>();
		private static readonly Dictionary<string, string> issuedReceipts = new Dictionary<string, string>();
		private static int nextTransaction = 1;

		private readonly IStoreListener listener;

		internal StandInStore( IStoreListener listener, IEnumerable<ProductDefinition> definitions )
		{
			this.listener = listener;

			var asset = Resources.Load<TextAsset>( CatalogPath );
			List<Listing> catalog = asset == null ? new List<Listing>() : JsonConvert.DeserializeObject<List<Listing>>( asset.text );

			products = new ProductCollection( definitions.Select( definition =>
			{
				Listing listing = catalog.FirstOrDefault( l => l.id == definition.id );
				if( listing == null )
				{
					return new Product( definition, new ProductMetadata( null, null, null, null, 0 ), false );
				}

				string priceString = listing.currency + " " + listing.price.ToString( "0.00", System.Globalization.CultureInfo.InvariantCulture );
				return new Product( definition, new ProductMetadata( priceString, listing.title, listing.description, listing.currency, listing.price ), true );
			} ).ToList() );
		}

		public ProductCollection products { get; private set; }

		/// <summary>
		/// Test-only: lets the next purchase of this product through, as if it had been paid.
		/// </summary>
		public static void AllowNextPurchase( string productId )
		{
			allowedPurchases.Add( productId );
		}

		/// <summary>
		/// The receipt's app id if this store issued it, else null.
		/// </summary>
		internal static string IssuedFor( string receipt )
		{
			string appId;
			return receipt != null && issuedReceipts.TryGetValue( receipt, out appId ) ? appId : null;
		}

		public void InitiatePurchase( Product product )
		{
			if( product == null || !product.availableToPurchase )
			{
				listener.OnPurchaseFailed( product, PurchaseFailureReason.ProductUnavailable );
				return;
			}

			if( !allowedPurchases.Remove( product.definition.id ) )
			{
				listener.OnPurchaseFailed( product, PurchaseFailureReason.PaymentDeclined );
				return;
			}

			string transactionId = "standin." + nextTransaction++;
			long purchaseTime = (long)( DateTime.UtcNow - new DateTime( 1970, 1, 1 ) ).TotalMilliseconds;
			string receipt = JsonConvert.SerializeObject( new Dictionary<string, object>
			{
				{ "Store", "StandInStore" },
				{ "TransactionID", transactionId },
				{ "Payload", JsonConvert.SerializeObject( new Dictionary<string, object>
				{
					{ "productId", product.definition.id },
					{ "orderId", transactionId },
					{ "packageName", Application.identifier },
					{ "purchaseTime", purchaseTime },
					{ "purchaseToken", Guid.NewGuid().ToString( "N" ) },
				} ) },
			} );

			issuedReceipts[receipt] = Application.identifier;
			product.transactionID = transactionId;
			product.receipt = receipt;

			listener.ProcessPurchase( new PurchaseEventArgs( product ) );
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			return (T)(object)this;
		}

		/// <summary>
		/// Nothing was ever bought from this store in an earlier install, so nothing is restored.
		/// </summary>
		public void RestoreTransactions( Action<bool> callback )
		{
			callback( true );
		}
	}
}
