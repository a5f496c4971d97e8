/*
 * Result type that yields the loaded PlayerStats in addition to its Status.
 */
using UnityEngine;

using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats{
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
		PlayerStats getPlayerStats();
	}

}
