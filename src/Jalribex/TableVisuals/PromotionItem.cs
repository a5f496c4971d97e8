/*
 * Builds a discounted shop offer from a backend Promotion. It finds the promoted bundle and its
 * regular package, keeps the regular price for comparison, and creates a new package with the same
 * entries, priced from the promotion. A timer counts down to the promotion's end. The table items
 * in the package that are not yet owned are collected at construction. IsValid combines that list,
 * current ownership and the timer to tell whether the offer still applies.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using SpilGames.Unity.Helpers.GameData;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Localizations;

namespace Pelsara.Jalribex.TableVisuals
{		
	public class PromotionItem
	{
		/// <summary>
		/// Shared by all instances.
		/// </summary>
		private static ServiceReference<SpilService> spilService = new ServiceReference<SpilService>();

		private static SpilGameDataHelper ShopData { get { return SpilGames.Unity.Spil.GameData; } }
		
		private Bundle bundle;
		private Package package;
		private List<TableItem> tableItems;
		private PersistentTimer timer;
		private float oldPrice;
		
		public PromotionItem( Promotion promotion )
		{
			this.bundle = ShopData.GetBundle( promotion.BundleId );
			// The regular package is looked up by bundle. Its price becomes OldPrice, and its
			// entries are reused for the promotional package.
			Package oldPackage = spilService.Reference.Shop.FindPackageByID( this.bundle );
			this.oldPrice = oldPackage.Price.CurrencyAmount;
			
			// Only the first price is used, so Prices needs at least one entry.
			BundlePrice singlePrice = promotion.Prices[0];
			this.package = new Package( this.bundle.Name, Price.Currency( CurrencyTypes.GetType( singlePrice.CurrencyId ), singlePrice.Value ), true, promotion.Discount, promotion.PromotionEndDate, oldPackage.Entries );
			// The duration is the time left until the end date, measured from the local clock at
			// construction.
			this.timer = new PersistentTimer( promotion.PromotionEndDate-DateTime.Now, InitialTimerState.Running );
			
			this.tableItems = new List<TableItem>();
			foreach( Backend.Daltavik.PackageEntries.PackageEntry entry in this.package.Entries)
			{
				Backend.Daltavik.PackageEntries.ItemPackageEntry itemEntry = entry as Backend.Daltavik.PackageEntries.ItemPackageEntry;
				TableItem item = Item<TableItem, TableVisualsItem>.GetClassifier( itemEntry.Item as TableVisualsItem );
				// Items already owned are left out. Ownership is checked once here and again in
				// IsValid.
				if( !item.ShopItem.IsOwned )
				{
					this.tableItems.Add( item );
				}
			}
		}
		
		#region Public methods

		public int BundleID { get { return this.bundle.Id; } }
		
		public string DisplayName 
		{
			get 
			{
				return Localization.Localize( this.bundle.Name );
			}
		}
		
		public string DiscountLabel
		{
			get 
			{
				return Localization.Localize( this.package.PromotionLabel );
			}
		}
		
		public PersistentTimer Timer
		{
			get
			{
				return this.timer;
			}
		}

		public bool IsValid 
		{
			get 
			{
				// Example: if the first collected item is bought after construction, FirstItem
				// stays the same item, but its IsOwned becomes true and IsValid turns false even
				// with time left.
				return this.FirstItem != null && !this.FirstItem.ShopItem.IsOwned && this.Timer.RemainingTimeAsSeconds > 0;
			}
		}

		public TableItem FirstItem
		{
			get 
			{ 
				// Null when every item in the package was already owned at construction.
				if( this.tableItems.Count == 0 ) { return null; }
				return this.tableItems[0]; 
			}
		}

		public Package Package { get { return this.package; } }
		
		public float OldPrice { get { return this.oldPrice; } }

		#endregion
	}
}
