/*
 * Rewards an inventory dish slot by obtaining the player's next inventory slot package.
 */
using System;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;

namespace Pelsara.Jalribex.Rewards
{
	[Serializable]
	public class InventorySlotReward : Reward
	{
		public InventorySlotReward(int amount) 
		{
			count = amount;
		}

		public override Reward.Type RewardType
		{
			get { return Reward.Type.InventorySlot; }
		}

		public override void Obtain(string reason, TrackLocation trackLocation)
		{
			Package package = LocalPlayer.Instance.Locks.GetNextInventoryDishSlotPackage();

			// When there is no next package, nothing is granted; otherwise exactly one unit is
			// obtained whatever Count holds.
			if (package != null)
			{
				package.Obtain(1, "Inventory as reward", TrackLocation.RewardScreen, null);
			}
		}
	}
}
