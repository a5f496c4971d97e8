using System.IO;
using System.Runtime.CompilerServices;
using Jalribex.Tests.Start;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Tutorial;
using Xunit;

namespace Jalribex.Tests.Tutorial
{
	/// <summary>The tutorial played by a new player from the boot through one typed session (WholeTutorial.session), the steps' junctions included.</summary>
	[Collection( "Engine" )]
	public class WholeTutorialTests
	{
		static string SessionFile( [CallerFilePath] string source = "" )
		{
			return Path.Combine( Path.GetDirectoryName( source ), "WholeTutorial.session" );
		}

		[Fact]
		public void ANewPlayerPlaysTheTutorialFromTheBootByOneTypedSessionThroughTheBakingTheBlogAndThePartysResult()
		{
			TestGame.Boot();
			var printed = new StringWriter();
			var device = new Host.Device( printed );
			foreach( string line in File.ReadAllLines( SessionFile() ) )
				if( !device.Execute( line ) ) break;

			Assert.DoesNotContain( "? ", printed.ToString() );
			// The tutorial pizza baked (Step7 waited for the oven and the results), the blog made, the starter party's result read.
			Assert.Empty( RecipeService.Instance.RunningRecipes );
			for( int step = 1; step <= 9; step++ )
				Assert.True( TutorialID.Values[step - 1].Tutorial.HasPlayed, "Step" + step + " played" );
			// Step10 hands out the party's reward box on the reward screen.
			Assert.Equal( TutorialID.Step10, TutorialSystem.Instance.GetLastTutorialID() );
			Assert.Equal( WindowState.Shown, WindowID.Main.Reward.GetWindow().State );
		}
	}
}
