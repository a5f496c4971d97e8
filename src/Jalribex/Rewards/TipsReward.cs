/*
 * Reward holding a list of recipe tips, each of which is added to the local player when the reward
 * is obtained.
 */
using System;
using System.Collections.Generic;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Locking;
using UnityEngine;

namespace Pelsara.Jalribex.Rewards
{
	[SerializeField]
	public class TipsReward : Reward
	{
		[SerializeField]
		private List<RecipeTip> recipeTips;

		public TipsReward( RecipeTip targetRecipeTips )
		{
			recipeTips = new List<RecipeTip>() { targetRecipeTips };
		}

		/// <summary>
		/// Copies the array's elements into a new list, so later changes to the array do not reach
		/// the reward.
		/// </summary>
		public TipsReward( RecipeTip[] targetRecipeTips )
		{
			recipeTips = new List<RecipeTip>();
			recipeTips.AddRange( targetRecipeTips );
		}

		public List<RecipeTip> RecipeTips { get { return recipeTips; } }

		/// <summary>
		/// Always one, however many tips the list holds.
		/// </summary>
		public override int Count { get { return 1; } }
		public override Type RewardType { get { return Type.Tips; } }

		public override void Obtain( string reason, TrackLocation trackLocation )
		{
			foreach( RecipeTip tip in RecipeTips )
			{
				LocalPlayer.Instance.AddRecipeTip( tip );
			}
		}
	}
}
