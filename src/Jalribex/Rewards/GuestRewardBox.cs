/*
 * A reward box tied to a guest. Generate copies the guest's name, level text, comment and avatar
 * into serialized fields. Show puts them on the guest card. Open waits for the card opening
 * sequence to finish before running the base opening.
 */
using System.Collections;
using UnityEngine;

using Pelsara.Framework.Routines;
using Pelsara.Localizations;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.PlayerData;

namespace Pelsara.Jalribex.Rewards
{
	public class GuestRewardBox : RewardBox
	{
		[SerializeField] private string guestName;
		[SerializeField] private string guestLevel;
		[SerializeField] private string guestComment;
		[SerializeField] private AvatarData guestAvatar;

		public override void Show()
		{
			// The last reward in Rewards is the one shown on the card, so the box needs at least
			// one reward.
			GuestCardController.Instance.ShowCard(guestName, guestLevel, guestComment, guestAvatar, Rewards[Rewards.Count-1]);

			base.Show();
		}

		public override void Open()
		{
			Routine.Start(OpenEnumerator());
		}

		public static GuestRewardBox Generate(Reward[] rewards, Guest guest)
		{
			if (rewards == null)
			{
				return null;
			}

			GuestRewardBox rewardBox = new GuestRewardBox { boxUsage = RewardBoxUsage.Guest, size = RewardBoxSize.Guest };

			rewardBox.SetGuestData(guest);

			// Returns null when rewards is null or when AddRewards reports failure.
			return rewardBox.AddRewards(rewards) ? rewardBox : null;
		}

		private void SetGuestData(Guest guest)
		{
			guestName = guest.Name;
			// e.g. level 5 gives the localized LvlText followed by ". 5".
			guestLevel = string.Format("{0}. {1}",LocalizationKeys.LvlText.Localized, guest.Level.ToString());
			// The guest's reward comment is a format string whose {0} is filled with the local
			// player's name.
			guestComment = string.Format(guest.GetRewardComment(), LocalPlayer.Instance.Name);
			guestAvatar = guest.AvatarData;
		}

		private IEnumerator OpenEnumerator()
		{
			yield return GuestCardController.Instance.OpenCardEnumerator();
			// Runs only after the card sequence, including its wait for a click, has finished.
			base.Open();
		}
	}
}
