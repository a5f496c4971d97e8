/*
 * Wraps the SDK's FB calls and keeps the latest answers in three caches: the local user, the
 * friends and the leaderboard. Each request method sends one call, and its callback either raises
 * the matching fail event with the IResult or fills its cache and raises the success event. A
 * cache is replaced only when a fresh answer arrives, or emptied on Logout. Graph answers are
 * turned into FacebookUser objects through DataOf and ParseUser.
 */
using System.Collections.Generic;
using Facebook.Unity;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Social.Facebook.SimpleJSON;
using UnityEngine;

namespace Pelsara.Framework.Social.Facebook
{
	/// <summary>
	/// Facebook over the Facebook SDK: initializes it when it wakes and is ready once that is done.
	/// A session kept from before counts as logged in at once; a login, at start or by Login, loads
	/// the local user and the friends. Graph answers are read with SimpleJSON.
	/// </summary>
	public class FacebookService : MonoBehaviour, IFacebookService, IAsyncService
	{
		/// <summary>
		/// ErrorDelegate handlers receive the SDK result: Error holds its message, and for logins
		/// Cancelled marks a dialog the user closed.
		/// </summary>
		public delegate void VoidDelegate();
		public delegate void ErrorDelegate( IResult response );
		public delegate void FacebookUserDelegate( FacebookUser user );
		public delegate void FacebookUsersDelegate( List<FacebookUser> users );

		/// <summary>
		/// The one permission that LoginWithPublishPermissions asks for and HasPublishPermissions
		/// looks for, so both use the same text.
		/// </summary>
		private const string PUBLISH_PERMISSION = "publish_actions";

		/// <summary>
		/// Editable in the inspector. The defaults cover the profile and friend list that
		/// LoadMyInfo and LoadFriends query.
		/// </summary>
		[SerializeField]
		private string[] readPermissions = { "public_profile", "user_friends" };

		[SerializeField]
		private string inviteMessage = "Come and cook with me!";

		/// <summary>
		/// Filled only from request callbacks. It stays null until LoadMyInfo succeeds and becomes
		/// null again after Logout.
		/// </summary>
		private FacebookUser cachedLocalUser;
		private readonly List<FacebookUser> cachedFriends = new List<FacebookUser>();
		private readonly List<FacebookUser> cachedLeaderboard = new List<FacebookUser>();
		/// <summary>
		/// Set once, when initialization completes, and never reset, not even by Logout.
		/// </summary>
		private bool isServiceReady;

		public event VoidDelegate OnLoginSuccessEvent;
		public event ErrorDelegate OnLoginFailEvent;
		public event VoidDelegate OnLogoutEvent;
		public event VoidDelegate OnLoginWithPublishPermissionsSuccessEvent;
		public event ErrorDelegate OnLoginWithPublishPermissionsFailEvent;
		public event FacebookUserDelegate OnLocalUserLoadedSuccessEvent;
		public event ErrorDelegate OnLocalUserLoadFailEvent;
		public event FacebookUsersDelegate OnFriendsLoadedSuccessEvent;
		public event ErrorDelegate OnFriendsLoadFailEvent;
		public event FacebookUsersDelegate OnScoresLoadedSuccessEvent;
		public event ErrorDelegate OnScoresLoadFailEvent;
		public event VoidDelegate OnScoreSubmitSuccessEvent;
		public event ErrorDelegate OnScoreSubmitFailEvent;

		/// <summary>
		/// These return the live lists, which the next successful load or Logout clears in place,
		/// so a caller holding a reference sees those changes.
		/// </summary>
		public FacebookUser CachedLocalUser { get { return cachedLocalUser; } }
		public List<FacebookUser> CachedFriends { get { return cachedFriends; } }
		public List<FacebookUser> CachedLeaderboard { get { return cachedLeaderboard; } }

		public bool IsServiceReady { get { return isServiceReady; } }

		protected virtual void Awake()
		{
			// Init answers through OnInitComplete. Until then IsServiceReady is false and
			// IsLoggedIn returns false.
			FB.Init( OnInitComplete );
		}

		private void OnInitComplete()
		{
			isServiceReady = true;
			// Readiness is reported before the session check, so a listener woken by the report
			// may see IsLoggedIn true before OnLoginSuccessEvent is raised.
			ServiceLocator.Instance.ReportInstanceReady( this );

			if ( FB.IsLoggedIn )
			{
				LoadMyInfo();
				LoadFriends();
				// A kept session raises OnLoginSuccessEvent directly, not through
				// DispatchOnLoginByUserSuccessEvent, so an override of that method sees only
				// logins the user made.
				if ( OnLoginSuccessEvent != null )
				{
					OnLoginSuccessEvent();
				}
			}
		}

		public virtual void Login()
		{
			FB.LogInWithReadPermissions( readPermissions, result =>
			{
				// A cancelled dialog counts as a failure too. Both cases pass the result to
				// OnLoginFailEvent and skip the loads.
				if ( !string.IsNullOrEmpty( result.Error ) || result.Cancelled )
				{
					if ( OnLoginFailEvent != null )
					{
						OnLoginFailEvent( result );
					}
					return;
				}

				LoadMyInfo();
				LoadFriends();
				// Raised as soon as the two requests are sent, not after their answers. The
				// local-user and friends events report those answers.
				DispatchOnLoginByUserSuccessEvent();
			} );
		}

		/// <summary>
		/// A login the user asked for, as opposed to a session kept from before.
		/// </summary>
		protected virtual void DispatchOnLoginByUserSuccessEvent()
		{
			if ( OnLoginSuccessEvent != null )
			{
				OnLoginSuccessEvent();
			}
		}

		public void LoginWithPublishPermissions()
		{
			// This login loads no data; it only reports success or failure.
			FB.LogInWithPublishPermissions( new[] { PUBLISH_PERMISSION }, result =>
			{
				if ( !string.IsNullOrEmpty( result.Error ) || result.Cancelled )
				{
					if ( OnLoginWithPublishPermissionsFailEvent != null )
					{
						OnLoginWithPublishPermissionsFailEvent( result );
					}
				}
				else if ( OnLoginWithPublishPermissionsSuccessEvent != null )
				{
					OnLoginWithPublishPermissionsSuccessEvent();
				}
			} );
		}

		public void Logout()
		{
			// The caches are cleared so the Cached properties and GetFacebookUserByID return
			// nothing from the account just logged out.
			FB.LogOut();
			cachedLocalUser = null;
			cachedFriends.Clear();
			cachedLeaderboard.Clear();
			if ( OnLogoutEvent != null )
			{
				OnLogoutEvent();
			}
		}

		public bool IsLoggedIn()
		{
			// Both must hold, so this is false before initialization completes.
			return FB.IsInitialized && FB.IsLoggedIn;
		}

		public bool HasPublishPermissions()
		{
			AccessToken token = AccessToken.CurrentAccessToken;
			if ( token == null )
			{
				return false;
			}
			// An exact, case-sensitive match against the permission name.
			foreach ( string permission in token.Permissions )
			{
				if ( permission == PUBLISH_PERMISSION )
				{
					return true;
				}
			}
			return false;
		}

		public void LoadMyInfo()
		{
			FB.API( "/me?fields=id,name,picture", HttpMethod.GET, result =>
			{
				if ( !string.IsNullOrEmpty( result.Error ) )
				{
					if ( OnLocalUserLoadFailEvent != null )
					{
						OnLocalUserLoadFailEvent( result );
					}
					return;
				}

				// ParseUser never returns null, so after a success CachedLocalUser is set even
				// when fields are missing. JSONNode.Parse throws FormatException on malformed
				// RawResult.
				cachedLocalUser = ParseUser( JSONNode.Parse( result.RawResult ) );
				if ( OnLocalUserLoadedSuccessEvent != null )
				{
					OnLocalUserLoadedSuccessEvent( cachedLocalUser );
				}
			} );
		}

		public void LoadFriends()
		{
			FB.API( "/me/friends?fields=id,name,picture", HttpMethod.GET, result =>
			{
				if ( !string.IsNullOrEmpty( result.Error ) )
				{
					if ( OnFriendsLoadFailEvent != null )
					{
						OnFriendsLoadFailEvent( result );
					}
					return;
				}

				// The cache is cleared only after a successful answer, so a failed load keeps the
				// previous friends. LoadScores keeps the previous leaderboard the same way.
				cachedFriends.Clear();
				foreach ( JSONNode friend in DataOf( result ) )
				{
					cachedFriends.Add( ParseUser( friend ) );
				}
				if ( OnFriendsLoadedSuccessEvent != null )
				{
					OnFriendsLoadedSuccessEvent( cachedFriends );
				}
			} );
		}

		/// <summary>
		/// Fills the leaderboard with the scores of the player and the friends, highest first as
		/// Facebook sends them.
		/// </summary>
		public void LoadScores()
		{
			FB.API( "/app/scores?fields=score,user", HttpMethod.GET, result =>
			{
				if ( !string.IsNullOrEmpty( result.Error ) )
				{
					if ( OnScoresLoadFailEvent != null )
					{
						OnScoresLoadFailEvent( result );
					}
					return;
				}

				cachedLeaderboard.Clear();
				foreach ( JSONNode entry in DataOf( result ) )
				{
					FacebookUser user = ParseUser( entry["user"] );
					// A missing score gives 0, and so does text that is not an integer, through
					// AsLong. For example "150" gives 150 and "1.5" gives 0.
					user.Score = entry["score"] != null ? entry["score"].AsLong : 0;
					cachedLeaderboard.Add( user );
				}
				if ( OnScoresLoadedSuccessEvent != null )
				{
					OnScoresLoadedSuccessEvent( cachedLeaderboard );
				}
			} );
		}

		public void ClearScoreData()
		{
			cachedLeaderboard.Clear();
		}

		public void SubmitHighscore( long score )
		{
			// The score is sent as decimal text in the "score" form field, for example 1200 as
			// "1200".
			var formData = new Dictionary<string, string> { { "score", score.ToString() } };
			FB.API( "/me/scores", HttpMethod.POST, result =>
			{
				if ( !string.IsNullOrEmpty( result.Error ) )
				{
					if ( OnScoreSubmitFailEvent != null )
					{
						OnScoreSubmitFailEvent( result );
					}
				}
				else if ( OnScoreSubmitSuccessEvent != null )
				{
					OnScoreSubmitSuccessEvent();
				}
			}, formData );
		}

		/// <summary>
		/// Opens the request dialog for the player to pick friends to invite to the game.
		/// </summary>
		public void Invite()
		{
			FB.AppRequest( inviteMessage );
		}

		/// <summary>
		/// The local user or a cached friend with the id; null when neither has it.
		/// </summary>
		public FacebookUser GetFacebookUserByID( string id )
		{
			if ( cachedLocalUser != null && cachedLocalUser.Id == id )
			{
				return cachedLocalUser;
			}
			// The local user is checked first. Find returns the first friend whose Id is equal, or
			// null when none is.
			return cachedFriends.Find( friend => friend.Id == id );
		}

		private static IEnumerable<JSONNode> DataOf( IResult result )
		{
			JSONNode data = JSONNode.Parse( result.RawResult )["data"];
			// A missing "data" key gives an empty sequence, so the callers' loops run zero times.
			// A JSON null entry shows up as a null child, which ParseUser turns into a blank user.
			return data != null ? data.Children : new JSONNode[0];
		}

		private static FacebookUser ParseUser( JSONNode node )
		{
			// A null node gives a blank user rather than null, so callers can set fields such as
			// Score without checking.
			FacebookUser user = new FacebookUser();
			if ( node == null )
			{
				return user;
			}
			user.Id = TextOf( node["id"] );
			user.Name = TextOf( node["name"] );
			JSONNode picture = node["picture"];
			JSONNode pictureData = picture != null ? picture["data"] : null;
			// Follows picture, then data, then url; a missing step anywhere gives a null
			// PictureUrl, while a missing id or name gives an empty string. For example
			// {"id":"7","name":"A","picture":{"data":{"url":"p"}}} gives Id "7", Name "A",
			// PictureUrl "p".
			user.PictureUrl = pictureData != null ? TextOf( pictureData["url"] ) : null;
			return user;
		}

		private static string TextOf( JSONNode node )
		{
			// An object or array node has an empty Value, so a field sent as an object reads as
			// "".
			return node != null ? node.Value : string.Empty;
		}
	}
}
