using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.Facebook;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using Pelsara.Jalribex.UI.Generic;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.UI.Loading;

namespace Pelsara.Jalribex.UI.Tablet.FriendsList
{
	/// <summary>
	/// Window for the Friends List.
	/// </summary>
	public class FriendsListTabletWindow : TabletContentWindow, IOnWindowShow, IOnWindowLoaded
	{
		#region Fields

		/// <summary>
		/// GUIs for friends
		/// </summary>		
		[SerializeField]
		private FriendGUIs friendGUIs;

		/// <summary>
		/// GUIs for invites
		/// </summary>
		[SerializeField]
		private FriendGUIs inviteGUIPrefab;

		/// <summary>
		/// The friends service, if created.
		/// </summary>
		private ServiceReference<FriendsService> friendsService;

		/// <summary>
		/// The spil service, if created.
		/// </summary>
		private ServiceReference<SpilService> spilService;

		/// <summary>
		/// The facebook service, if created.
		/// </summary>
		private ServiceReference<SaraFacebookService> facebookService;

		/// <summary>
		/// The PopUpWindow service, if created.
		/// </summary>
		private ServiceReference<PopupWindowService> popupWindowService;

		/// <summary>
		/// Joins friend IDs for the impression event, e.g. "a, b, c".
		/// </summary>
		private const string DELIMETER = ", ";

		#endregion

		/// <summary>
		/// Get the title for the window.
		/// </summary>
		protected override LocalizationKey WindowTitleLocalizationKey => LocalizationKeys.TabletWindowFriendsList;
		
		public void OnWindowShow()
		{
			// Until other players' data is loaded the list is not built; the window reloads from
			// the update event.
			if (!spilService.Reference.HasLoadedOtherPlayerData)
			{
				spilService.WaitForInstance(instance => instance.OnOtherUserDataUpdatedEvent += OnOtherUserDataUpdated);
				return;
			}

			// Other player data loaded, continue..
			IList<Player> friends = friendsService.Reference.Friends;
			// Highest level first; ToList makes the sorted result a concrete list for Populate and
			// Count.
			friends = friends.OrderByDescending(t => t.Level.Value).ToList();
			friendGUIs.Clear();
			friendGUIs.Populate(friends);
			// Kept hidden here and shown in OnWindowLoaded, so the staggered tweens set up below
			// play on reveal.
			friendGUIs.gameObject.SetActive(false);

			int index = 0;
			foreach (var item in friendGUIs.Items)
			{
				// Index gives each item a successive stagger step in list order.
				UiKitConfiguration.DoScaleInTween(item.Value.transform, index);
				index++;
			}
			{
	            string ids = string.Empty;
	            // Aggregate without a seed throws on an empty sequence, so an empty list sends an
	            // empty string.
	            if (friends.Count > 0)
					// Generates something like "ID1, ID2, ID3"
	                ids = friends.Select(x => x.ID).Aggregate((i, j) => i + DELIMETER + j);

                Events.Social.Facebook.OnImpression.Dispatch(ids);
            }
		}

		public void OnWindowLoaded()
		{
			friendGUIs.gameObject.SetActive(true);
			friendGUIs.AnimateAll();
		}

		/// <summary>
		/// Invite Friends
		/// </summary>
		public void InviteFriends()
		{
			// Connection established, continue..
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				// Launch invite popup
				facebookService.Reference.Invite();
			}
			// No internet connection
			else
			{
				popupWindowService.Reference.ShowPopup(
					LocalizationKeys.OptionsConnect.Localized,
					LocalizationKeys.PopUpInternetConnect.Localized,
					LocalizationKeys.OptionRestoreOK.Localized,
					string.Empty,
					popupWindowService.Reference.Close);
			}
		}

		/// <summary>
		/// Reload window when other users data is updated.
		/// </summary>
		private void OnOtherUserDataUpdated(IList<string> updatedUserIds)
		{
			// Unsubscribe from further updates
			spilService.WaitForInstance(instance => instance.OnOtherUserDataUpdatedEvent -= OnOtherUserDataUpdated);
			// Rebuilds the window now that the data OnWindowShow waited for has arrived.
			ReloadWindow();
		}
	}
}
