/*
 * Tracks seasoning exchanged with Facebook friends, keyed by player id. Seasoning sent to a friend
 * starts a cooldown. Seasoning received arrives as a Facebook app request whose data starts with
 * the seasoning id. Once the Facebook service is ready, the constructor handles the pending
 * requests and then subscribes for new ones. Each received request becomes a timer sized to the
 * time left of the duration; it is stored, announced through an event, shown as a phone
 * notification, then deleted. Expired entries are pruned lazily by Cleanup, which runs only from
 * GetPlayerIdsSeasoningMe and CanSendSeasoningToPlayer.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Pelsara.Framework.Social.Facebook;
using Pelsara.Framework.TweakPanel;
using Pelsara.Localizations;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Facebook;
using System.Linq;
using Pelsara.Jalribex.UI.Phone.Notification;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.GameConfig;

namespace Pelsara.Jalribex.PlayerData.Seasoning
{
	[TweakableClass("General")]
	public class Seasonings
	{
		/// <summary>
		/// Prefix that marks an app request as seasoning; it is sent as the request data and
		/// matched with StartsWith when a request arrives.
		/// </summary>
		const string SEASONING_APPREQUEST_ID = "SEASONING";

		ServiceReference<SaraFacebookService> facebookService = new ServiceReference<SaraFacebookService>();
		ServiceReference<GameConfigService> gameConfigService = new ServiceReference<GameConfigService>();

		#region Serialized data

		/// <summary>
		/// Received seasoning keyed by sender id, one entry per sender; a repeat request resets the
		/// existing timer instead of adding another entry.
		/// </summary>
		[SerializeField] Dictionary<string, Pelsara.Jalribex.PlayerData.Seasoning.Seasoning> playerIdToReceivedSeasoning = new Dictionary<string, Pelsara.Jalribex.PlayerData.Seasoning.Seasoning>();
		/// <summary>
		/// Sent seasoning keyed by recipient id; an entry here blocks another send to that player
		/// until its timer finishes and Cleanup removes it.
		/// </summary>
		[SerializeField] Dictionary<string, Pelsara.Jalribex.PlayerData.Seasoning.Seasoning> playerIdToSentSeasoning = new Dictionary<string, Pelsara.Jalribex.PlayerData.Seasoning.Seasoning>();

		#endregion

		/// <summary>
		/// Assigned only once the Facebook service is ready; SendSeasoningToPlayer and
		/// HandleAppRequest dereference it, so they must not run before then.
		/// </summary>
		FacebookAppRequests appRequests;

		public Seasonings()
 		{
			facebookService.WaitForInstance((SaraFacebookService facebook) => 
		    {
				appRequests = facebook.AppRequests;

				// Requests already pending are handled before subscribing, so requests present
				// before the subscription are not missed.
				for (int i = 0; i < appRequests.AppRequests.Count; i++)
				{
					HandleAppRequest(appRequests.AppRequests[i]);
				}

				appRequests.OnNewAppRequestEvent += OnNewAppRequest;

				// Debug wiring only: registers the tweak fields and actions, and adds one send
				// action per friend once the friends list loads.
				if (TweakPanel.BuildHasTweakPanel)
				{
					TweakPanel.RegisterTweakableObject(this);
					facebook.OnFriendsLoadedSuccessEvent += AddFriendsTweakActions;
		        }
		    }, ServiceInstanceState.Ready);
		}

		/// <summary>
		/// Each call returns a new list copied from the dictionary; Cleanup is not run here, so
		/// finished timers can still appear.
		/// </summary>
		public IList<Pelsara.Jalribex.PlayerData.Seasoning.Seasoning> SeasoningReceived
		{
			get { return playerIdToReceivedSeasoning.Values.ToList(); }
		}

		[TweakableField(TweakFlag.ReadOnly)]
		public IList<string> PlayersReceivedFrom
		{
			get { return playerIdToReceivedSeasoning.Keys.ToList(); }
		}

		[TweakableField(TweakFlag.ReadOnly)]
		public IList<string> PlayersSentSeasoningTo
		{
			get { return playerIdToSentSeasoning.Keys.ToList(); }
		}

		/// <summary>
		/// Drops every cooldown so seasoning can be sent to anyone again at once.
		/// </summary>
		[TweakAction]
		private void ClearSentData()
		{
			playerIdToSentSeasoning.Clear();
		}

		[TweakAction]
		private void AddFakeSeasoning()
		{
			if (facebookService.Reference.CachedFriends == null
				|| facebookService.Reference.CachedFriends.Count == 0)
			{
				Debug.LogWarning("You have no friends to receive seasoning from. Please log in to facebook.");
				return;
			}

			// Using DateTime.Now as the creation time gives the fake seasoning the full duration.
			AddSeasoningFromPlayer(DateTime.Now, facebookService.Reference.CachedFriends.Random().Id);
		}

		/// <summary>
		/// Returns seasoning time
		/// </summary>
		public float SeasoningDuration
		{
			get { return gameConfigService.Reference.GeneralSettings.SeasoningDuration; }
		}

		/// <summary>
		/// Returns a list of player ids that are seasoning me
		/// </summary>
		public List<string> GetPlayerIdsSeasoningMe()
		{
			Cleanup();
			return playerIdToReceivedSeasoning.Keys.ToList();
		}

		/// <summary>
		/// Checks if you can send seasoning to target player
		/// </summary>
		public bool CanSendSeasoningToPlayer(string playerId)
		{
			// Pruning first means a player whose cooldown has finished counts as sendable; the
			// result is false only while a live entry exists.
			Cleanup();
			return playerIdToSentSeasoning.ContainsKey(playerId) == false;
		}

		/// <summary>
		/// Sends seasoning to target player. Callback will be called when request will be delivered
		/// </summary>
		public void SendSeasoningToPlayer(string playerId, System.Action callback = null)
		{
			// Check if seasoning is still cooling down for target player
			if (CanSendSeasoningToPlayer(playerId) == false)
			{
				Debug.LogError("Tried to send seasoning to player who was already seasoned");
				return;
			}
		
			// The cooldown entry is added only when the request reports success, so a failed send
			// leaves the player sendable.
			appRequests.SendAppRequest(playerId, SEASONING_APPREQUEST_ID, LocalizationKeys.FBSeasonMessage.Localized,
				delegate(bool success, string errorMessage)
				{
					// Checked again because two sends to the same player can both be in flight;
					// Dictionary.Add would throw on the duplicate key.
					if (success && !playerIdToSentSeasoning.ContainsKey(playerId))
					{
						Pelsara.Jalribex.PlayerData.Seasoning.Seasoning seasoning = new Pelsara.Jalribex.PlayerData.Seasoning.Seasoning(playerId, SeasoningDuration);
						playerIdToSentSeasoning.Add(playerId, seasoning);
						
						Events.Social.Seasoning.OnSent.Dispatch(seasoning);
					}

					// The callback runs whether or not the request succeeded.
					if (callback != null)
					{
						callback();
					}
				});
		}

		/// <summary>
		/// Cleans up all seasoning that is over the seasoning time and sent information about players that were seasoned
		/// </summary>
		private void Cleanup()
		{
			CleanupSeasoningDictionary(playerIdToReceivedSeasoning);
			CleanupSeasoningDictionary(playerIdToSentSeasoning);
		}

		private void CleanupSeasoningDictionary(Dictionary<string, Pelsara.Jalribex.PlayerData.Seasoning.Seasoning> dictionary)
		{
			// Created only when needed, so the common case with nothing expired allocates no list.
			List<string> expiredPlayers = null;
			
			// Keys are collected first because removing from a Dictionary while enumerating it
			// throws InvalidOperationException.
			foreach (KeyValuePair<string, Pelsara.Jalribex.PlayerData.Seasoning.Seasoning> pair in dictionary)
			{
				if (pair.Value.Timer.IsFinished)
				{
					if (expiredPlayers == null)
					{
						expiredPlayers = new List<string>();
					}
					
					expiredPlayers.Add(pair.Key);
				}
			}

			if (expiredPlayers == null)
			{
				return;
			}

			for (int i = 0; i < expiredPlayers.Count; i++)
			{
				dictionary.Remove(expiredPlayers[i]);
			}
		}

		private void AddFriendsTweakActions(List<FacebookUser> facebookUsers)
		{
			for (int i = 0; i < facebookUsers.Count; i++)
			{
				// We need to copy a reference since closures don't work on loop variables in C# >_<"
				FacebookUser user = facebookUsers[i];
				
				TweakPanel.AddTweakAction(this, delegate
				{
						SendSeasoningToPlayer(user.Id);
						
				}, "Send seasoning to " + user.Name, DoAfterAction.Refresh);
			}
		}

		/// <summary>
		/// Handles taking & showing of SEASONING app request when received
		/// </summary>
		private void OnNewAppRequest(FacebookAppRequest appRequest)
		{
			HandleAppRequest(appRequest);
		}

		/// <summary>
		/// Handles app request and deletes it
		/// </summary>
		private void HandleAppRequest(FacebookAppRequest appRequest)
		{
			// Requests whose data lacks the prefix are returned from without being deleted.
			if (appRequest.Data.StartsWith(SEASONING_APPREQUEST_ID) == false)
			{
				return;
			}

			// The request's own creation time is used, so seasoning handled late lasts only for
			// what remains of the duration.
			AddSeasoningFromPlayer(appRequest.CreatedTime, appRequest.FromUserId);
			appRequests.Delete(appRequest);
		}

		/// <summary>
		/// From the input created time, we calculate the remaining seasoning time
		/// that you have left, and seasons you for the approriate amount of time.
		/// This is in cases when you receive multiple seasonings from the same user.
		/// </summary>
		private void AddSeasoningFromPlayer(System.DateTime createdTime, string fromUserId)
		{
			// Remaining time is the duration minus the time since sending; e.g. duration 3600 s
			// sent 1000 s ago leaves 2600 s, while sent 4000 s ago gives -400 s and is dropped.
			TimeSpan receivedSince = SeasoningDuration.ToTimeSpan() - (DateTime.Now - createdTime);

			if (receivedSince.TotalSeconds <= 0)
			{
				return;
			}

			Pelsara.Jalribex.PlayerData.Seasoning.Seasoning seasoning;

			if (playerIdToReceivedSeasoning.TryGetValue(fromUserId, out seasoning))
			{
				// A repeat from the same sender overwrites the remaining time rather than adding
				// to it, so the newest request decides.
				seasoning.Timer.SetRemainingTime(receivedSince.TotalSeconds);
			}
			else
			{
				seasoning = new Pelsara.Jalribex.PlayerData.Seasoning.Seasoning(fromUserId, (float) receivedSince.TotalSeconds);
				playerIdToReceivedSeasoning.Add(fromUserId, seasoning);
			}

			// The event fires and the entry stays even when the sender is not found below; only
			// the notification is skipped then.
			Events.Social.Seasoning.OnReceived.Dispatch(seasoning);
			FacebookUser user = facebookService.Reference.GetFacebookUserByID(fromUserId);

			if (user == null)
			{
				Debug.LogErrorFormat("Could not find user with id: '{0}' in facebook friends, seasoning not applied", fromUserId);
				return;
			}

			string fromName = user.Name;

			// The title is the localization key itself, not its localized text, and the body is
			// the sender's name.
			string notificationTitle = LocalizationKeys.NotificationSeason.Key;
			string notificationText = fromName;
			System.Action onPress = () => Pelsara.Jalribex.UI.Tablet.Tablet.ShowFriends();
			PhoneNotification notification = new PhoneNotification(notificationTitle, notificationText, onPress);

			PhoneActionCenter.AddNotification(notification);
		}

		/// <summary>
		/// Returns the cooldown timer of a player seasoning was sent to, or null when none is
		/// stored; Cleanup is not run, so a finished timer can be returned until a query method
		/// prunes it.
		/// </summary>
		public PersistentTimer GetPlayerSeasoningTimer(Player player)
		{
			if (playerIdToSentSeasoning.ContainsKey(player.ID) == false)
			{
				return null;
			}

			return playerIdToSentSeasoning[player.ID].Timer;
		}
	}
}
