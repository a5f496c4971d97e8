using System;
using System.IO;
using System.Linq;
using Jalribex.Tests.Start;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Tutorial;
using Xunit;

namespace Jalribex.Tests.Tutorial
{
	/// <summary>The tutorial's kitchen steps (2 to 6) played by a new player from the boot, right after Step1, with typed lines alone.</summary>
	[Collection( "Engine" )]
	public class TutorialKitchenStepsTests
	{
		/// <summary>Step1's lines: the intro card, Sara's tap, the avatar made, the intro continued.</summary>
		public const string Step1 = "wait 5\ntap UI/Touch\nwait 2\ntap UI/AvatarCreationWindow/doneButton\nwait 1\ntap UI/TutorialIntroWindow/continueButton\nwait 2\n";

		static string Repeat( int times, string between, params string[] lines )
		{
			return string.Concat( Enumerable.Range( 0, times ).Select( i => lines[i % lines.Length] + "\n" + between ) );
		}

		/// <summary>The lines of each step: what the step highlights, tapped, and the minigame it opens played.</summary>
		public static readonly (Func<TutorialID> step, string lines)[] Steps =
		{
			// The phone's ready recipe step (the mozzarella) takes the camera to the slicing section.
			( () => TutorialID.Step2, "tap UI/Phone/phoneRecipeStepGuis/itemTemplate[1]\nwait 3\n" ),
			// The slicing station's chopping, chop by chop.
			( () => TutorialID.Step3, "tap Game/Kitchen/ButtonSlicing\nwait 2\n" + Repeat( 40, "frames 3\n", "tap UI/Chopping/touchController" ) + "wait 3\n" ),
			// The sauce's recipe step, the mixer, its power button on: the mixer runs on its timer.
			( () => TutorialID.Step4, "tap UI/Phone/phoneRecipeStepGuis/itemTemplate[1]\nwait 3\ntap Game/Kitchen/Mixer\nwait 2\ntap Game/Kitchen/Mixer/PowerButton\nwait 3\n" ),
			// Back to the mixer, its power button off: the sauce is done, the grating and slicing steps show.
			( () => TutorialID.Step5, "tap Game/Kitchen/Mixer\nwait 2\ntap Game/Kitchen/Mixer/PowerButton\nwait 3\n" ),
			// Free play: the grating station the tip points at, stroke by stroke.
			( () => TutorialID.Step6, "tap Game/Kitchen/ButtonGrating\nwait 2\n" + Repeat( 16, "frames 3\n", "swipe UI/Grating/touchController down", "swipe UI/Grating/touchController up" ) + "wait 3\n" ),
		};

		/// <summary>
		/// From Step6's end to Step7's start, the free play the phone lists: the tomato sliced, the pizza topped, the
		/// oven's station tapped (Step7 starts as the baking shows).
		/// </summary>
		public static readonly string ToStep7 =
			"tap UI/Phone/phoneRecipeStepGuis/itemTemplate[1]\nwait 3\ntap Game/Kitchen/ButtonSlicing\nwait 2\n" + Repeat( 72, "", "swipe UI/Slicing/touchController down" ) + "wait 3\n" +
			"tap UI/Phone/phoneRecipeStepGuis/itemTemplate[1]\nwait 3\ntap Game/Kitchen/ButtonCombining\nwait 2\n" + Repeat( 16, "frames 3\n", "tap UI/Combining/touchController" ) + "wait 3\n" +
			"tap UI/Phone/phoneRecipeStepGuis/itemTemplate[1]\nwait 3\ntap Game/Kitchen/ButtonOven\nwait 2\n";

		[Fact]
		public void ANewPlayerPlaysStepsTwoToSixByTypedLinesAndTheFreePlayAfterStartsStep7()
		{
			TestGame.Boot();
			var printed = new StringWriter();
			var device = new Host.Device( printed );
			foreach( string line in Step1.Split( '\n' ) ) device.Execute( line );
			TutorialSystem system = TutorialSystem.Instance;
			Assert.Equal( TutorialID.Step2, system.GetLastTutorialID() );

			foreach( var (step, lines) in Steps )
			{
				Assert.False( step().Tutorial.HasPlayed );
				foreach( string line in lines.Split( '\n' ) ) device.Execute( line );
				Assert.True( step().Tutorial.HasPlayed, step().Name + " played" );
			}

			// The chopping, the sauce and the grating done, the slicing left to the free play; Step7 waits for the baking.
			RecipeController recipe = RecipeService.Instance.RunningRecipes[0];
			foreach( MinigameID played in new[] { MinigameID.Chopping, MinigameID.Mixing, MinigameID.Grating } )
				Assert.All( recipe.RecipeSteps.Where( s => s.MinigameID == played ), s => Assert.Equal( RecipeStepState.Completed, s.State ) );
			Assert.Equal( RecipeStepState.Ready, recipe.RecipeSteps.Single( s => s.MinigameID == MinigameID.Slicing ).State );
			Assert.Equal( TutorialID.Step6, system.GetLastTutorialID() );

			foreach( string line in ToStep7.Split( '\n' ) ) device.Execute( line );
			Assert.All( recipe.RecipeSteps.Where( s => s.MinigameID != MinigameID.Baking ), s => Assert.Equal( RecipeStepState.Completed, s.State ) );
			Assert.Equal( TutorialID.Step7, system.GetLastTutorialID() );
			Assert.False( TutorialID.Step7.Tutorial.HasPlayed );
			Assert.True( system.IsTutorialEnabled );
			Assert.DoesNotContain( "? ", printed.ToString() );
		}
	}
}
