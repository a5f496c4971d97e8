// Stand-in for the Spil Games SDK (SpilGames.Unity.Base, .Base.SDK, .Json, .Core): the messages the SDK's events carry, its JSON helper, and the record of tracking calls.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SpilGames.Unity.Base.SDK
{
	public class SpilErrorMessage
	{
		public int id;
		public string name;
		public string message;

		public override string ToString()
		{
			return name + " (" + id + "): " + message;
		}
	}

	public class OtherUsersGameStateData
	{
		public string provider;

		/// <summary>
		/// Public game state by user id.
		/// </summary>
		public Dictionary<string, string> data;
	}

	/// <summary>
	/// What one wallet or inventory change touched.
	/// </summary>
	public class PlayerDataUpdatedData
	{
		public string reason;
		public List<Helpers.PlayerData.PlayerItem> items = new List<Helpers.PlayerData.PlayerItem>();
		public List<Helpers.PlayerData.PlayerCurrency> currencies = new List<Helpers.PlayerData.PlayerCurrency>();
	}

	public class ImageContext
	{
		public string path;
	}

	/// <summary>
	/// One reward of a deep link reward token: type is "CURRENCY", "ITEM" or "EXTERNAL".
	/// </summary>
	public class RewardObject
	{
		public string type;
		public int id;
		public int amount;
		public string externalId;
	}
}

namespace SpilGames.Unity.Base
{
	public class SpilAdFinishedResponse
	{
		/// <summary>
		/// "rewardVideo", "interstitial" or "moreApps".
		/// </summary>
		public string type;

		/// <summary>
		/// "close" when the ad was watched to the end, "dismiss" or "error" otherwise.
		/// </summary>
		public string reason;

		public string network;

		public SDK.enumAdType GetTypeAsEnum()
		{
			switch( ( type ?? string.Empty ).ToLowerInvariant() )
			{
				case "rewardvideo":
					return SDK.enumAdType.RewardVideo;
				case "interstitial":
					return SDK.enumAdType.Interstitial;
				case "moreapps":
					return SDK.enumAdType.MoreApps;
				default:
					return SDK.enumAdType.Unknown;
			}
		}
	}
}

namespace SpilGames.Unity.Json
{
	public static class JsonHelper
	{
		public static string getJSONFromObject<T>( T obj )
		{
			return JsonConvert.SerializeObject( obj );
		}
	}
}

namespace SpilGames.Unity.Core
{
	/// <summary>
	/// One tracking call the SDK accepted: the event name and its parameters.
	/// </summary>
	public class TrackedEvent
	{
		public TrackedEvent( string name, Dictionary<string, object> parameters )
		{
			Name = name;
			Parameters = parameters == null ? new Dictionary<string, object>() : new Dictionary<string, object>( parameters );
		}

		public string Name { get; private set; }

		public Dictionary<string, object> Parameters { get; private set; }
	}
}
