// Stand-in for the Facebook SDK (Facebook.Unity): sign-in with nobody logged in; a login answers cancelled unless a test's own FB.TestLogIn has logged a user in, and the Graph calls then answer from the data that test gave, kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Facebook.Unity
{
	/// <summary>
	/// Keeps users, friend links, app requests and scores in static memory. TestLogIn adds the
	/// users and sets the current token; each login method, AppRequest and API reads that token and
	/// answers its callback before returning. Graph calls are matched on the path before any "?"
	/// and on the method name, and any other path fails as unsupported.
	/// </summary>
	public delegate void InitDelegate();

	public static class FB
	{
		private const string PublishPermission = "publish_actions";

		private class User
		{
			public string Id;
			public string Name;
			public readonly List<string> FriendIds = new List<string>();
		}

		private class AppRequestRecord
		{
			public string Id;
			public string FromId;
			public string ToId;
			public string Message;
			public string Data;
			public DateTime CreatedTime;
		}

		private static readonly Dictionary<string, User> users = new Dictionary<string, User>();
		private static readonly List<AppRequestRecord> appRequests = new List<AppRequestRecord>();
		private static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		private static int nextRequestId = 1;

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return AccessToken.CurrentAccessToken != null; }
		}

		/// <summary>
		/// Unlike the SDK, which finishes initializing later, this stub marks itself initialized
		/// and calls onInitComplete before returning; onHideUnity and authResponse are ignored.
		/// </summary>
		public static void Init( InitDelegate onInitComplete = null, Action<bool> onHideUnity = null, string authResponse = null )
		{
			IsInitialized = true;

			if( onInitComplete != null )
			{
				onInitComplete();
			}
		}

		/// <summary>
		/// Test-only: logs the given user in with the given permissions, as if the login dialog had been
		/// accepted, and makes the given friends (id to name) known to the Graph calls.
		/// </summary>
		public static void TestLogIn( string userId, string name, IEnumerable<string> permissions = null, IDictionary<string, string> friends = null )
		{
			User user = GetOrAddUser( userId, name );

			if( friends != null )
			{
				foreach( var friend in friends )
				{
					User friendUser = GetOrAddUser( friend.Key, friend.Value );
					if( !user.FriendIds.Contains( friend.Key ) )
					{
						user.FriendIds.Add( friend.Key );
					}
					if( !friendUser.FriendIds.Contains( userId ) )
					{
						friendUser.FriendIds.Add( userId );
					}
				}
			}

			AccessToken.CurrentAccessToken = new AccessToken( Guid.NewGuid().ToString( "N" ), userId, DateTime.UtcNow.AddDays( 60 ),
				permissions ?? new[] { "public_profile", "user_friends" } );
		}

		public static void LogInWithReadPermissions( IEnumerable<string> permissions = null, Action<ILoginResult> callback = null )
		{
			// The requested read permissions are passed on as null, so any logged-in test user
			// succeeds; the SDK would ask for them in its login dialog.
			LogIn( null, callback );
		}

		public static void LogInWithPublishPermissions( IEnumerable<string> permissions = null, Action<ILoginResult> callback = null )
		{
			LogIn( permissions, callback );
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}

		/// <summary>
		/// There is no login dialog here: a login succeeds only for the user a test logged in (a read
		/// login with the permissions that test granted, a publish login only when it granted every
		/// one asked for); otherwise the user is taken to have cancelled.
		/// </summary>
		private static void LogIn( IEnumerable<string> requiredPermissions, Action<ILoginResult> callback )
		{
			Result result;
			AccessToken token = AccessToken.CurrentAccessToken;

			if( !IsInitialized )
			{
				result = Result.Failure( "FB.Init() has not been called" );
			}
			else if( token != null && ( requiredPermissions == null || requiredPermissions.All( p => token.Permissions.Contains( p ) ) ) )
			{
				result = Result.Success( new Dictionary<string, object>
				{
					{ "user_id", token.UserId },
					{ "access_token", token.TokenString },
					{ "permissions", string.Join( ",", token.Permissions ) },
				}, token );
			}
			else
			{
				result = Result.Cancel();
			}

			if( callback != null )
			{
				callback( result );
			}
		}

		/// <summary>
		/// Answers the Graph paths the game asks for (me, me/friends, me/apprequests, app/scores,
		/// me/scores, and a request id to delete) from the data held here.
		/// </summary>
		public static void API<TMethod>( string query, TMethod method, Action<IGraphResult> callback = null, IDictionary<string, string> formData = null )
			where TMethod : struct, Enum
		{
			Result result = Graph( query, method.ToString(), formData );

			if( callback != null )
			{
				callback( result );
			}
		}

		/// <summary>
		/// filters, maxRecipients and title are ignored here, and no dialog opens; in the SDK they
		/// shape the request dialog.
		/// </summary>
		public static void AppRequest( string message, IEnumerable<string> to = null, IEnumerable<object> filters = null,
			IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
			Action<IResult> callback = null )
		{
			Result result;
			AccessToken token = AccessToken.CurrentAccessToken;
			List<string> recipients = to == null ? new List<string>() : to.Where( id => excludeIds == null || !excludeIds.Contains( id ) ).ToList();

			if( token == null )
			{
				result = Result.Failure( "An active access token must be used to send app requests." );
			}
			else if( recipients.Count == 0 )
			{
				// Without recipients the dialog would ask the user to pick friends; nobody picks here.
				result = Result.Cancel();
			}
			else
			{
				string requestId = ( nextRequestId++ ).ToString( CultureInfo.InvariantCulture );
				foreach( string recipient in recipients )
				{
					appRequests.Add( new AppRequestRecord
					{
						Id = requestId + "_" + recipient,
						FromId = token.UserId,
						ToId = recipient,
						Message = message,
						Data = data,
						CreatedTime = DateTime.UtcNow,
					} );
				}

				result = Result.Success( new Dictionary<string, object>
				{
					{ "request", requestId },
					{ "to", recipients.Cast<object>().ToList() },
				} );
			}

			if( callback != null )
			{
				callback( result );
			}
		}

		private static Result Graph( string query, string method, IDictionary<string, string> formData )
		{
			AccessToken token = AccessToken.CurrentAccessToken;
			if( token == null )
			{
				return Result.Failure( "An active access token must be used to query information about the current user." );
			}

			User me = users[token.UserId];
			string path = query.Split( '?' )[0].Trim( '/' );

			if( method == "GET" && path == "me" )
			{
				return Result.Success( UserObject( me.Id ) );
			}

			if( method == "GET" && path == "me/friends" )
			{
				return Result.Success( DataList( me.FriendIds.Select( id => (object)UserObject( id ) ) ) );
			}

			if( method == "GET" && path == "me/apprequests" )
			{
				return Result.Success( DataList( appRequests.Where( r => r.ToId == me.Id ).Select( r => (object)new Dictionary<string, object>
				{
					{ "id", r.Id },
					{ "created_time", r.CreatedTime.ToString( "o", CultureInfo.InvariantCulture ) },
					{ "from", UserObject( r.FromId ) },
					{ "to", UserObject( r.ToId ) },
					{ "message", r.Message },
					{ "data", r.Data },
				} ) ) );
			}

			if( method == "GET" && ( path == "app/scores" || path == "me/scores" ) )
			{
				var ids = path == "me/scores" ? new List<string> { me.Id } : new List<string>( me.FriendIds ) { me.Id };
				return Result.Success( DataList( ids.Where( scores.ContainsKey ).OrderByDescending( id => scores[id] ).Select( id => (object)new Dictionary<string, object>
				{
					{ "score", scores[id] },
					{ "user", UserObject( id ) },
				} ) ) );
			}

			if( method == "POST" && path == "me/scores" )
			{
				string scoreText;
				long score;
				if( !token.Permissions.Contains( PublishPermission ) )
				{
					return Result.Failure( "(#200) Requires extended permission: " + PublishPermission );
				}
				if( formData == null || !formData.TryGetValue( "score", out scoreText ) || !long.TryParse( scoreText, out score ) )
				{
					return Result.Failure( "(#100) The parameter score is required" );
				}

				scores[me.Id] = score;
				return Result.Success( new Dictionary<string, object> { { "success", true } } );
			}

			if( method == "DELETE" )
			{
				AppRequestRecord request = appRequests.FirstOrDefault( r => r.Id == path && r.ToId == me.Id );
				if( request == null )
				{
					return Result.Failure( "(#803) Some of the aliases you requested do not exist: " + path );
				}

				appRequests.Remove( request );
				return Result.Success( new Dictionary<string, object> { { "success", true } } );
			}

			return Result.Failure( "Unsupported request: " + method + " " + query );
		}

		private static User GetOrAddUser( string id, string name )
		{
			User user;
			if( !users.TryGetValue( id, out user ) )
			{
				user = new User { Id = id };
				users[id] = user;
			}

			if( name != null )
			{
				user.Name = name;
			}

			return user;
		}

		private static Dictionary<string, object> UserObject( string id )
		{
			User user;
			users.TryGetValue( id, out user );
			return new Dictionary<string, object> { { "id", id }, { "name", user != null ? user.Name : null } };
		}

		private static Dictionary<string, object> DataList( IEnumerable<object> items )
		{
			return new Dictionary<string, object> { { "data", items.ToList() } };
		}
	}
}
