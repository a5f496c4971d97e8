/*
 * Contract for requesting player statistics through a client object, returning a pending result.
 */
using UnityEngine;

using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats {
	public interface Stats {
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats( GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2 );
	}

}
