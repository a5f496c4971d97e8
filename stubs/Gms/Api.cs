// Stand-in for Google Play services (Com.Google.Android.Gms): the binding types src/Com names but doesn't hold; no player is signed in, and no client connects.
namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// A client to Play services. None is ever connected here.
	/// </summary>
	public class GoogleApiClient
	{
	}

	/// <summary>
	/// A result that a Play services call delivers later. No call is made here, so none is pending.
	/// </summary>
	public class PendingResult<R>
	{
	}

	/// <summary>
	/// The status a Play services result carries.
	/// </summary>
	public class Status
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>
	/// The Java-side object behind a player stats result.
	/// </summary>
	public class Stats_LoadPlayerStatsResultObject
	{
	}
}
