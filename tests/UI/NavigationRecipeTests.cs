/*
 * Boots past the tutorial, gives the player one Level1 ingredient bag and starts a carrot cake
 * through RecipeService. After ten frames, the navigation window holds one status icon. It belongs
 * to a step the recipe lists as available and is tied to the environment button of that step's
 * minigame. Clicking that button moves the game state machine into InMinigameState.
 */
using System.Linq;
using Jalribex.Tests.Gameplay;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.StateMachine.Game;
using Pelsara.Jalribex.UI.Navigation;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>The kitchen's navigation with a recipe running: its steps' icons over their equipment, and the equipment's buttons.</summary>
	[Collection( "Engine" )]
	public class NavigationRecipeTests
	{
		[Fact]
		public void ARunningRecipesStepsShowOverTheirEquipmentWhoseButtonStartsTheStep()
		{
			Host.Scene scene = Kitchen.BootPastTutorial();
			// The bag obtained is of the same Level1 quality the recipe is started with below.
			Item<IngredientQualityType, IngredientBagItem>.GetItem( IngredientQualityType.Level1 ).Obtain( 1, "test", TrackLocation.RecipeScreen );
			RecipeController recipe = ServiceLocator.Instance.GetService<RecipeService>().StartNewRecipe(
				new SelectedRecipe( Recipe.Values.First( r => r.name == "CarrotCake" ), IngredientQualityType.Level1, RecipeCompletionStatus.InProgress ) );
			EngineLoop.Frames( 10, Host.Scene.FrameTime );

			// Single requires that exactly one step of the running recipe shows an icon.
			ProductStatusIconGUI icon = Assert.Single( scene.UI.transform.Find( "NavigationWindow" ).GetComponentsInChildren<ProductStatusIconGUI>() );
			RecipeStep step = icon.RecipeStep;
			Assert.Contains( step, recipe.AvailableRecipeSteps );
			Assert.Same( step.MinigameID.EnvironmentButtonID, icon.EnvironmentButtonID );
			// The icon's call-to-action child is active, marking the step as ready to start.
			Assert.True( icon.transform.Find( "callToActionIcon" ).gameObject.activeSelf );

			PointerInput.Click( step.MinigameID.EnvironmentButtonID.Button.gameObject );
			// The state is checked right after the click, with no frames run.
			Assert.IsType<InMinigameState>( ServiceLocator.Instance.GetService<GameStateMachine>().CurrentState );
		}
	}
}
