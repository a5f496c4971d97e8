/*
 * Runs the Facebook service against the SDK's test login. A successful login raises the login
 * event once, caches the local user and loads the friends, which can then be looked up by ID. A
 * login with no test user prepared reports a cancelled result.
 */
using System.Collections.Generic;
using Facebook.Unity;
using Pelsara.Framework.Social.Facebook;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Framework
{
	[Collection( "Engine" )]
	public class FacebookServiceTests
	{
		public FacebookServiceTests()
		{
			// Resetting the engine loop and logging out keeps one test's session from leaking into
			// the next.
			EngineLoop.Reset();
			FB.LogOut();
		}

		[Fact]
		public void ALoginLoadsTheLocalUserAndTheFriends()
		{
			FacebookService service = new GameObject( "Facebook" ).AddComponent<FacebookService>();
			var loggedIn = 0;
			List<FacebookUser> friends = null;
			service.OnLoginSuccessEvent += () => loggedIn++;
			service.OnFriendsLoadedSuccessEvent += users => friends = users;
			Assert.True( service.IsServiceReady );
			Assert.False( service.IsLoggedIn() );

			FB.TestLogIn( "100", "Sara", null, new Dictionary<string, string> { { "200", "Barry" }, { "300", "Mia" } } );
			service.Login();

			Assert.Equal( 1, loggedIn );
			Assert.True( service.IsLoggedIn() );
			Assert.Equal( "Sara", service.CachedLocalUser.Name );
			Assert.Equal( new[] { "Barry", "Mia" }, friends.ConvertAll( user => user.Name ) );
			Assert.Equal( "Mia", service.GetFacebookUserByID( "300" ).Name );
			Assert.Null( service.GetFacebookUserByID( "999" ) );
		}

		[Fact]
		public void ACancelledLoginReportsAFailure()
		{
			FacebookService service = new GameObject( "Facebook" ).AddComponent<FacebookService>();
			IResult failure = null;
			service.OnLoginFailEvent += result => failure = result;

			// No FB.TestLogIn precedes this call, so the login comes back cancelled.
			service.Login();

			Assert.True( failure.Cancelled );
			Assert.Null( service.CachedLocalUser );
		}
	}
}
