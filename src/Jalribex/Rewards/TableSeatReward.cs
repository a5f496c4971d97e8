/*
 * Reward that obtains the local player's next table seat package and then refreshes the table
 * visuals.
 */
using System;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.TableVisuals;
using UnityEngine;

namespace Pelsara.Jalribex.Rewards
{
	[Serializable]
	public class TableSeatReward : Reward
	{
		public TableSeatReward( int amount )
		{
			count = amount;
		}

		public override Type RewardType { get { return Type.TableSeat; } }

		/// <summary>
		/// Obtains one package per call; when no package is returned, nothing happens and
		/// OnSeatObtained never runs.
		/// </summary>
		public override void Obtain( string reason, TrackLocation trackLocation )
		{
			var package = LocalPlayer.Instance.Locks.GetNextTableSeatPackage();
			
			if ( package != null )
			{
				package.Obtain( 1, "Seat as reward", TrackLocation.RewardScreen, OnSeatObtained );
			}
		}

		private void OnSeatObtained()
		{
			TableVisualsController.Instance.Populate( false, false );
		}
	}
}
