/*
 * A package entry that grants a count of one item, passing prefab, texture, consumability and
 * price multiplier through from that item. On purchase it asks the item to obtain count times the
 * bought count.
 */
using System;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Rewards;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik.PackageEntries
{
	public class ItemPackageEntry : PackageEntry
	{
		#region Variables

		private Item item;
		private int count;

		#endregion
		
		#region Constructors

		public ItemPackageEntry(Item item, int count)
		{
			this.item = item;
			this.count = count;
		}

		#endregion

		public Item Item
		{
			get { return item; }
		}

		public override bool IsConsumable
		{
			get { return Item.IsConsumable; }
		}

		public override PackageEntryType Type
		{
			get { return PackageEntryType.Item; }
		}

		public int Count
		{
			get { return count; }
		}
		
		internal override void Obtain(int buyCount, string reason, TrackLocation location, Action callback)
		{
			// Invalid items and permanent items already owned are skipped, but the callback still
			// fires so the owning package can finish.
			if (!Item.IsValid || (Item.IsPermanent && Item.IsOwned))
			{
				callback.Invoke();
				return;
			}
			// For example, 5 per package bought 3 times obtains 15.
			Item.Obtain(count * buyCount, reason, location, callback);
		}

		public override Texture GUITexture
		{
			get { return item.GUITexture; }
		}

		public override GameObject Prefab
		{
			get { return Item.Prefab; }
		}

		internal override void AddRewards(RewardBox result)
		{
			item.AddRewards(result, Count);
		}

		public override float PriceMultiplier { get { return Item.PriceMultiplier; } }
	}
}
