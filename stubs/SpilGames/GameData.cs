// Stand-in for the Spil Games SDK (SpilGames.Unity.Helpers.GameData, .IAPPackages): the game data (currencies, items, bundles, shop tabs, promotions, IAP packages) read from Resources/Spil/GameData.json.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace SpilGames.Unity.Helpers.GameData
{
	public class Currency
	{
		public int Id;
		public string Name;
		public int InitialValue;
	}

	public class Item
	{
		public int Id;
		public string Name;
		public int InitialValue;
		public string ImagePath;

		/// <summary>
		/// The local path of the item's downloaded image, or null while there is none.
		/// </summary>
		public string GetImagePath()
		{
			return string.IsNullOrEmpty( ImagePath ) ? null : ImagePath;
		}
	}

	public class BundlePrice
	{
		public int CurrencyId;
		public int Value;
	}

	public class BundleItem
	{
		public int Id;
		public int Amount;
	}

	public class Bundle
	{
		public int Id;
		public string Name;
		public List<BundlePrice> Prices = new List<BundlePrice>();
		public List<BundleItem> Items = new List<BundleItem>();
	}

	public class Entry
	{
		public int BundleId;
		public int Position;
	}

	public class Tab
	{
		public string Name;
		public List<Entry> Entries = new List<Entry>();
	}

	public class ShopHelper
	{
		public List<Tab> Tabs = new List<Tab>();
	}

	/// <summary>
	/// A bundle offered at other prices until its end date.
	/// </summary>
	public class Promotion
	{
		public int BundleId;
		public List<BundlePrice> Prices = new List<BundlePrice>();
		public string Discount;
		public DateTime PromotionStartDate;
		public DateTime PromotionEndDate;
	}

	public class SpilGameDataHelper
	{
		public List<Currency> Currencies = new List<Currency>();
		public List<Item> Items = new List<Item>();
		public List<Bundle> Bundles = new List<Bundle>();
		public ShopHelper Shop = new ShopHelper();

		/// <summary>
		/// Every promotion in the data, running or not; Promotions gives the running ones.
		/// </summary>
		[JsonProperty( "Promotions" )]
		public List<Promotion> AllPromotions = new List<Promotion>();

		public List<IAPPackages.Package> Packages = new List<IAPPackages.Package>();

		[JsonIgnore]
		public List<Promotion> Promotions
		{
			get { return AllPromotions.Where( p => p.PromotionStartDate <= DateTime.UtcNow && DateTime.UtcNow < p.PromotionEndDate ).ToList(); }
		}

		public Item GetItem( int id )
		{
			return Items.FirstOrDefault( i => i.Id == id );
		}

		public Item GetItem( string name )
		{
			return Items.FirstOrDefault( i => i.Name == name );
		}

		public Bundle GetBundle( int id )
		{
			return Bundles.FirstOrDefault( b => b.Id == id );
		}
	}
}

namespace SpilGames.Unity.Helpers.IAPPackages
{
	public class PackagePromotion
	{
		public string discountLabel;
		public DateTime startTime;
		public DateTime endTime;
	}

	public class PackageItem
	{
		/// <summary>
		/// The id of a currency or an item, as text.
		/// </summary>
		public string Id;
		public string OriginalValue;
		public string PromotionValue;

		internal Package Package;

		/// <summary>
		/// The promotion's amount while the package's promotion runs and the item has one, else the
		/// original amount.
		/// </summary>
		public string GetRealValue()
		{
			return Package != null && Package.HasActivePromotion() && PromotionValue != null ? PromotionValue : OriginalValue;
		}
	}

	/// <summary>
	/// A real-money package; its id is the store's product id.
	/// </summary>
	public class Package
	{
		public string Id;
		public List<PackageItem> Items = new List<PackageItem>();
		public List<PackagePromotion> promotions = new List<PackagePromotion>();

		public bool HasActivePromotion()
		{
			return promotions != null && promotions.Any( p => p.startTime <= DateTime.UtcNow && DateTime.UtcNow < p.endTime );
		}
	}

	public class PackagesHelper
	{
		public PackagesHelper( List<Package> packages )
		{
			Packages = packages;
		}

		public List<Package> Packages { get; private set; }
	}
}
