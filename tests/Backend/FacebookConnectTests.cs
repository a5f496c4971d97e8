using System.Collections.Generic;
using Facebook.Unity;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Facebook;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Backend
{
	[Collection( "Engine" )]
	public class FacebookConnectTests
	{
		private readonly SaraFacebookService service;
		private readonly FacebookAppRequests appRequests;

		public FacebookConnectTests()
		{
			FB.LogOut();
			// The started program: the reporter registered the service and woke its children, the app requests among them.
			Start.TestGame.Boot();
			// A device on the network: the login goes out.
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			service = ServiceLocator.Instance.GetService<SaraFacebookService>();
			appRequests = service.AppRequests;
		}

		[Fact]
		public void NobodyIsLoggedInUntilATestLogsAUserInAndThenAFriendsSeasoningArrivesAndIsTaken()
		{
			var friends = new List<string>();
			service.OnFriendsLoadedSuccessEvent += users => friends = users.ConvertAll( user => user.Name );
			Assert.False( service.IsLoggedIn() );

			// Barry, a friend, sends Sara a request from his own session.
			FB.TestLogIn( "200", "Barry", null, new Dictionary<string, string> { { "100", "Sara" } } );
			service.Login();
			appRequests.SendAppRequest( "100", "SEASONING", "A pinch for you" );
			FB.LogOut();

			var received = new List<FacebookAppRequest>();
			appRequests.OnNewAppRequestEvent += received.Add;
			FB.TestLogIn( "100", "Sara", null, new Dictionary<string, string> { { "200", "Barry" } } );
			service.Login();
			EngineLoop.Frame( 0.1f );

			Assert.True( service.IsLoggedIn() );
			Assert.Equal( new[] { "Barry" }, friends );
			FacebookAppRequest request = Assert.Single( received );
			Assert.Equal( "200", request.FromUserId );
			Assert.Equal( "SEASONING", request.Data );
			// The player's seasonings take the friend's seasoning and delete the request.
			Assert.True( request.IsDeleted );
			Assert.Empty( appRequests.AppRequests );
			Assert.Equal( new[] { "200" }, Pelsara.Jalribex.PlayerData.LocalPlayer.Instance.Seasonings.PlayersReceivedFrom );
		}
	}
}
