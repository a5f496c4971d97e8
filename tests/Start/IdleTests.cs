using System.IO;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.StateMachine.Game;
using Xunit;

namespace Jalribex.Tests.Start
{
	/// <summary>Two app starts of the program itself: the first reaches idle and saves on quit, the second reads that save.</summary>
	public class IdleTests
	{
		[Fact]
		public void TheStartReachesIdleWithEveryServiceRegisteredAndASecondStartReadsTheFirstsSave()
		{
			string data = HostProcess.NewDataFolder();

			string first = HostProcess.Run( data, "wait 1\nquit\n" );
			Assert.Contains( "no save yet", first );
			Assert.Contains( "Game state: " + typeof( IdleState ).Name, first );
			Assert.DoesNotContain( ": missing", first );
			Assert.Contains( ", 0 errors logged", first );
			// Every service is ready; the friends' service only once friends' data arrives, which an offline device never gets.
			Assert.DoesNotContain( ": registered", first.Replace( "FriendsService: registered", "" ) );
			Assert.Contains( GameStateService.STORAGE_KEY, File.ReadAllText( Path.Combine( data, "playerprefs.json" ) ) );

			string second = HostProcess.Run( data, "" );
			Assert.Contains( "is there to load", second );
			Assert.Contains( "Game state: " + typeof( IdleState ).Name, second );
		}
	}
}
