// Stand-in for the Spil Games SDK (SpilGames.Unity.Base.Implementations): the SDK object behind Spil.Instance. No server: ads never load; splash screens, daily bonus and live events answer "none available" unless a test offered one (OfferSplashScreen, OfferDailyBonus, StartLiveEvent, ReceiveRewardToken); tracking calls are kept in TrackedEvents; game state is kept in memory, wallet and inventory on the device (PlayerPrefs); events fire only as the answer to a call.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SpilGames.Unity.Base.SDK;
using SpilGames.Unity.Base;
using SpilGames.Unity.Core;
using SpilGames.Unity.Helpers.GameData;
using SpilGames.Unity.Helpers.IAPPackages;
using SpilGames.Unity.Helpers.PlayerData;
using UnityEngine;

namespace SpilGames.Unity.Base.Implementations
{
	public class SpilUnityImplementationBase
	{
		public delegate void PlayerDataUpdated( string reason, PlayerDataUpdatedData updatedData );
		public delegate void PlayerDataError( SpilErrorMessage errorMessage );
		public delegate void GameStateUpdated( string access );
		public delegate void OtherUsersGameStateLoaded( OtherUsersGameStateData data );
		public delegate void AdAvailable( enumAdType adType );
		public delegate void AdNotAvailable( enumAdType adType );
		public delegate void AdFinished( SpilAdFinishedResponse response );
		public delegate void RewardTokenReceived( string token, List<RewardObject> reward, string rewardType );
		public delegate void RewardTokenClaimed( List<RewardObject> reward, string rewardType );
		public delegate void RewardTokenClaimFailed( string rewardType, SpilErrorMessage error );
		public delegate void ImageLoadSuccess( string localPath, ImageContext imageContext );
		public delegate void ImageLoaded( Texture2D image, string localPath );

		public event PlayerDataUpdated OnPlayerDataUpdated;
		public event PlayerDataError OnPlayerDataError;
		public event GameStateUpdated OnGameStateUpdated;
		public event OtherUsersGameStateLoaded OnOtherUsersGameStateDataLoaded;
		public event Action<bool> OnPrivacyPolicyStatus;
		public event Action OnSpilGameDataAvailable;

		public event AdAvailable OnAdAvailable;
		public event AdNotAvailable OnAdNotAvailable;
		public event Action OnAdStarted;
		public event AdFinished OnAdFinished;

		public event Action OnSplashScreenOpen;
		public event Action OnSplashScreenClosed;
		public event Action<SpilErrorMessage> OnSplashScreenError;
		public event Action OnSplashScreenNotAvailable;
		public event Action OnSplashScreenOpenShop;

		public event Action OnDailyBonusOpen;
		public event Action OnDailyBonusClosed;
		public event Action<SpilErrorMessage> OnDailyBonusError;
		public event Action OnDailyBonusNotAvailable;
		public event Action<string> OnDailyBonusReward;

		public event Action OnLiveEventAvailable;
		public event Action OnLiveEventStageOpen;
		public event Action OnLiveEventNotAvailable;
		public event Action<bool> OnLiveEventMetRequirements;
		public event Action<SpilErrorMessage> OnLiveEventError;
		public event Action OnLiveEventCompleted;

		public event RewardTokenReceived OnRewardTokenReceived;
		public event RewardTokenClaimed OnRewardTokenClaimed;
		public event RewardTokenClaimFailed OnRewardTokenClaimFailed;

		public event ImageLoadSuccess OnImageLoadSuccess;
		public event ImageLoaded OnImageLoaded;

		private readonly List<TrackedEvent> trackedEvents = new List<TrackedEvent>();
		private readonly Dictionary<string, List<RewardObject>> receivedTokens = new Dictionary<string, List<RewardObject>>();
		private readonly Dictionary<string, string> publicStatesByUser = new Dictionary<string, string>();
		private readonly string spilUserId = Guid.NewGuid().ToString();
		private string provider;
		private string userId;
		private string privateGameState;
		private string publicGameState;
		private bool splashScreenOffered;
		private bool splashScreenOpensShop;
		private string dailyBonusReward;
		private string liveEventConfig;
		private DateTime liveEventStart;
		private DateTime liveEventEnd;

		/// <summary>
		/// Null until Spil.Initialize has read the game data.
		/// </summary>
		public SpilGameDataHelper GameData { get; private set; }

		public PlayerDataHelper PlayerData { get; private set; }

		/// <summary>
		/// Every tracking call accepted, oldest first.
		/// </summary>
		public IList<TrackedEvent> TrackedEvents { get { return trackedEvents.AsReadOnly(); } }

		internal void LoadGameData()
		{
			var asset = Resources.Load<TextAsset>( "Spil/GameData" );
			GameData = asset == null ? new SpilGameDataHelper() : JsonConvert.DeserializeObject<SpilGameDataHelper>( asset.text );
			foreach( var package in GameData.Packages )
			{
				foreach( var item in package.Items )
				{
					item.Package = package;
				}
			}
			PlayerData = new PlayerDataHelper( this, GameData );
		}

		internal void RaisePlayerDataUpdated( string reason, PlayerDataUpdatedData data )
		{
			if( OnPlayerDataUpdated != null ) OnPlayerDataUpdated( reason, data );
		}

		internal void RaisePlayerDataError( SpilErrorMessage error )
		{
			Debug.LogWarning( "Spil player data: " + error );
			if( OnPlayerDataError != null ) OnPlayerDataError( error );
		}

		#region User and game state

		public string GetSpilUserId()
		{
			return spilUserId;
		}

		/// <summary>
		/// The id set through SetUserId, or null.
		/// </summary>
		public string GetUserId()
		{
			return userId;
		}

		public void SetUserId( string providerId, string userId )
		{
			provider = providerId;
			this.userId = userId;

			if( publicGameState != null )
			{
				publicStatesByUser[provider + ":" + userId] = publicGameState;
			}
		}

		public string GetPrivateGameState()
		{
			return privateGameState;
		}

		public void SetPrivateGameState( string state )
		{
			privateGameState = state;
		}

		public string GetPublicGameState()
		{
			return publicGameState;
		}

		/// <summary>
		/// The public state is what friends read: it is kept under the user id set with SetUserId too.
		/// </summary>
		public void SetPublicGameState( string state )
		{
			publicGameState = state;

			if( userId != null )
			{
				publicStatesByUser[provider + ":" + userId] = state;
			}
		}

		/// <summary>
		/// Answers with the public states held for the given user ids (a JSON array) of that provider;
		/// users that never stored one are left out.
		/// </summary>
		public void GetOtherUsersGameState( string provider, string userIdsJsonArray )
		{
			var data = new Dictionary<string, string>();
			foreach( string id in JsonConvert.DeserializeObject<List<string>>( userIdsJsonArray ) )
			{
				string state;
				if( publicStatesByUser.TryGetValue( provider + ":" + id, out state ) )
				{
					data[id] = state;
				}
			}

			if( OnOtherUsersGameStateDataLoaded != null )
			{
				OnOtherUsersGameStateDataLoaded( new OtherUsersGameStateData { provider = provider, data = data } );
			}
		}

		public void ResetPlayerData()
		{
			PlayerData.Wallet.Reset();
			PlayerData.Inventory.Reset();
			PlayerData.Updated( "Reset player data", null, null );
		}

		public void ResetInventory()
		{
			PlayerData.Inventory.Reset();
			PlayerData.Updated( "Reset inventory", null, null );
		}

		#endregion

		#region Game config

		/// <summary>
		/// The game config of Resources/Spil/GameConfig.json, or an empty object when there is none.
		/// </summary>
		public string GetConfigAll()
		{
			var asset = Resources.Load<TextAsset>( "Spil/GameConfig" );
			return asset == null ? "{}" : asset.text;
		}

		public string GetConfigValue( string key )
		{
			JToken value = JObject.Parse( GetConfigAll() )[key];
			return value == null ? null : value.Type == JTokenType.String ? (string)value : value.ToString( Formatting.None );
		}

		public PackagesHelper GetPackagesAndPromotions()
		{
			return new PackagesHelper( GameData.Packages );
		}

		#endregion

		#region Ads, splash screens, daily bonus, live events

		public void RequestRewardVideo()
		{
			if( OnAdNotAvailable != null ) OnAdNotAvailable( enumAdType.RewardVideo );
		}

		public void RequestMoreApps()
		{
			if( OnAdNotAvailable != null ) OnAdNotAvailable( enumAdType.MoreApps );
		}

		/// <summary>
		/// No ad was ever loaded, so playing one ends at once without a reward.
		/// </summary>
		public void PlayVideo()
		{
			if( OnAdFinished != null ) OnAdFinished( new SpilAdFinishedResponse { type = "rewardVideo", reason = "error" } );
		}

		public void PlayMoreApps()
		{
			if( OnAdFinished != null ) OnAdFinished( new SpilAdFinishedResponse { type = "moreApps", reason = "error" } );
		}

		/// <summary>
		/// Test-only: the next splash screen request finds one (that asks to open the shop when
		/// opensShop is set).
		/// </summary>
		public void OfferSplashScreen( bool opensShop )
		{
			splashScreenOffered = true;
			splashScreenOpensShop = opensShop;
		}

		/// <summary>
		/// Test-only: the next daily bonus request finds one giving this reward list.
		/// </summary>
		public void OfferDailyBonus( string rewardList )
		{
			dailyBonusReward = rewardList;
		}

		/// <summary>
		/// Test-only: a live event with this config (the event's JSON) runs between the two dates.
		/// </summary>
		public void StartLiveEvent( string configJson, DateTime start, DateTime end )
		{
			liveEventConfig = configJson;
			liveEventStart = start;
			liveEventEnd = end;
		}

		private bool IsLiveEventRunning
		{
			get { return liveEventConfig != null && liveEventStart <= DateTime.UtcNow && DateTime.UtcNow < liveEventEnd; }
		}

		/// <summary>
		/// Shows the offered splash screen once: it opens, asks for the shop if it was offered so,
		/// and closes. Without one there is none.
		/// </summary>
		public void RequestSplashScreen( string type )
		{
			if( !splashScreenOffered )
			{
				if( OnSplashScreenNotAvailable != null ) OnSplashScreenNotAvailable();
				return;
			}

			splashScreenOffered = false;
			if( OnSplashScreenOpen != null ) OnSplashScreenOpen();
			if( splashScreenOpensShop && OnSplashScreenOpenShop != null ) OnSplashScreenOpenShop();
			if( OnSplashScreenClosed != null ) OnSplashScreenClosed();
		}

		public void RequestDailyBonus()
		{
			string reward = dailyBonusReward;
			if( reward == null )
			{
				if( OnDailyBonusNotAvailable != null ) OnDailyBonusNotAvailable();
				return;
			}

			dailyBonusReward = null;
			if( OnDailyBonusOpen != null ) OnDailyBonusOpen();
			if( OnDailyBonusReward != null ) OnDailyBonusReward( reward );
			if( OnDailyBonusClosed != null ) OnDailyBonusClosed();
		}

		public void RequestLiveEvent()
		{
			if( IsLiveEventRunning )
			{
				if( OnLiveEventAvailable != null ) OnLiveEventAvailable();
			}
			else if( OnLiveEventNotAvailable != null ) OnLiveEventNotAvailable();
		}

		public void OpenLiveEvent()
		{
			if( IsLiveEventRunning )
			{
				if( OnLiveEventStageOpen != null ) OnLiveEventStageOpen();
			}
			else if( OnLiveEventNotAvailable != null ) OnLiveEventNotAvailable();
		}

		/// <summary>
		/// The SDK's form: an object whose "json" string holds the event's config; empty when no
		/// event runs.
		/// </summary>
		public string GetLiveEventConfig()
		{
			return IsLiveEventRunning ? JsonConvert.SerializeObject( new Dictionary<string, string> { { "json", liveEventConfig } } ) : string.Empty;
		}

		/// <summary>
		/// Unix seconds; 0 when no event runs.
		/// </summary>
		public long GetLiveEventStartDate()
		{
			return IsLiveEventRunning ? new DateTimeOffset( liveEventStart, TimeSpan.Zero ).ToUnixTimeSeconds() : 0;
		}

		public long GetLiveEventEndDate()
		{
			return IsLiveEventRunning ? new DateTimeOffset( liveEventEnd, TimeSpan.Zero ).ToUnixTimeSeconds() : 0;
		}

		/// <summary>
		/// Loads a local image: the engine draws nothing, so it arrives as a blank texture of the asked size.
		/// </summary>
		public void LoadImage( MonoBehaviour gameObject, string localPath, int width, int height, TextureFormat format, bool mipmap )
		{
			if( !System.IO.File.Exists( localPath ) )
			{
				Debug.LogWarning( "Spil: no image at " + localPath );
				return;
			}

			if( OnImageLoaded != null ) OnImageLoaded( new Texture2D( width, height, format, mipmap ), localPath );
		}

		#endregion

		#region Deep link reward tokens

		/// <summary>
		/// Test-only: delivers a deep link reward token, as the SDK does when the game is opened through one.
		/// </summary>
		public void ReceiveRewardToken( string token, List<RewardObject> reward, string rewardType )
		{
			receivedTokens[token] = reward;
			if( OnRewardTokenReceived != null ) OnRewardTokenReceived( token, reward, rewardType );
		}

		/// <summary>
		/// Claims a token received earlier, once: its currency rewards go to the wallet. Any other
		/// token fails.
		/// </summary>
		public void ClaimToken( string token, string rewardType )
		{
			List<RewardObject> reward;
			if( token == null || !receivedTokens.TryGetValue( token, out reward ) )
			{
				if( OnRewardTokenClaimFailed != null )
				{
					OnRewardTokenClaimFailed( rewardType, new SpilErrorMessage { id = 2, name = "RewardTokenInvalid", message = "Unknown reward token" } );
				}
				return;
			}

			receivedTokens.Remove( token );
			foreach( RewardObject item in reward.Where( r => r.type == "CURRENCY" ) )
			{
				PlayerData.Wallet.Add( item.id, item.amount, "Deeplink", "DeepLink" );
			}

			if( OnRewardTokenClaimed != null ) OnRewardTokenClaimed( reward, rewardType );
		}

		#endregion

		#region Tracking

		public void SendCustomEvent( string eventName, Dictionary<string, object> dict = null )
		{
			trackedEvents.Add( new TrackedEvent( eventName, dict ) );
		}

		public void TrackIAPPurchasedEvent( string skuId, string transactionId, string purchaseToken )
		{
			SendCustomEvent( "iapPurchased", new Dictionary<string, object> { { "skuId", skuId }, { "transactionId", transactionId }, { "purchaseToken", purchaseToken } } );
		}

		public void TrackIAPRestoredEvent( string skuId, string transactionId, string originalPurchaseDate )
		{
			SendCustomEvent( "iapRestored", new Dictionary<string, object> { { "skuId", skuId }, { "transactionId", transactionId }, { "originalPurchaseDate", originalPurchaseDate } } );
		}

		public void TrackIAPFailedEvent( string error, string skuId )
		{
			SendCustomEvent( "iapFailed", new Dictionary<string, object> { { "error", error }, { "skuId", skuId } } );
		}

		#endregion
	}
}
