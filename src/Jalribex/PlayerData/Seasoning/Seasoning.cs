/*
 * Tracks a timed seasoning tied to another player: it stores that player's id together with a
 * persistent timer that starts running when the object is built, and it resolves the Player lazily
 * through the shared friends service.
 */
using System;
using UnityEngine;
using Pelsara.Jalribex.Timers;
using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Jalribex.PlayerData.Seasoning
{
	public class Seasoning
	{
		#region Private Static Fields
		private static ServiceReference<FriendsService> friendsService;
		#endregion

		#region Private Fields
		[SerializeField]
		private PersistentTimer timer;

		[SerializeField]
		private string playerId;

		[NonSerialized]
		private Player player;
		#endregion

		#region Public Methods
		public Seasoning (string playerId, float duration)
		{
			this.playerId = playerId;
			this.timer = new PersistentTimer (duration.ToTimeSpan (), InitialTimerState.Running);
		}
		#endregion

		#region Public Properties
		public Player Player {
			get {
				// The player field is not serialized, so the lookup runs again after loading, and
				// a null result is retried on every read.
				if (player == null)
					player = friendsService.Reference.GetFriendById (playerId);
				return player;
			}
		}

		public PersistentTimer Timer {
			get {
				return timer;
			}
		}
		#endregion
	}
}
