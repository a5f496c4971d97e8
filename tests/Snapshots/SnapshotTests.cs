/*
 * Loads the apple pie's presentation snapshot once, checks the recipe keeps handing back that same
 * loaded snapshot, and follows its texture onto a quest card built around a recipe objective.
 */
using Jalribex.Tests.Start;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.UI.Quests;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.Snapshots
{
	[Collection( "Engine" )]
	public class SnapshotTests
	{
		[Fact]
		public void ADishIsRenderedOnceAtItsSizeAndShownOnTheQuestCardThatAsksForIt()
		{
			Jalribex.Tests.Start.TestGame.Boot();
			SnapshotTexture dish = Recipe.ApplePie.PresentationGUITexture;
			// The snapshot starts unloaded; Load renders it into a square RenderTexture at the
			// dish presentation size.
			Assert.False( dish.IsLoaded );

			dish.Load();
			var texture = Assert.IsType<RenderTexture>( dish.Texture );
			Assert.Equal( (int)SnapshotSizes.DishPresentation, texture.width );
			Assert.Equal( (int)SnapshotSizes.DishPresentation, texture.height );

			// Asked again, the dish gives the snapshot it made, not a new one.
			Assert.Same( dish, Recipe.ApplePie.PresentationGUITexture );
			Assert.True( Recipe.ApplePie.PresentationGUITexture.IsLoaded );
			Assert.Same( texture, Recipe.ApplePie.PresentationGUITexture.Texture );

			// A quest asking for the dish: the quests window's card of that objective shows the snapshot.
			var quests = ServiceLocator.Instance.GetService<QuestService>();
			quests.GenerateQuests();
			Quest quest = quests.CurrentQuests[0];
			var objective = (QuestRecipeObjective)new ObjectiveSettings( ObjectiveType.RecipeQuest, 1 ).CreateObjective();
			objective.Recipe = Recipe.ApplePie;
			// The quest's requirements are replaced so its only objective is the apple pie one the
			// card is looked up by.
			quest.Requirements.Clear();
			quest.Requirements.Add( objective );
			var window = (QuestsTabletWindow)WindowID.Main.Quests.GetWindow();
			window.Open();
			// The window is given 30 frames to open before a quest is selected in it.
			EngineLoop.Frames( 30, Host.Scene.FrameTime );
			window.SelectQuest( quest );
			// Passing true also searches inactive children, so the card's image is found whether
			// or not it is shown.
			RawImage card = window.SelectedQuestView.GetObjectiveGUI( objective ).GetComponentInChildren<RawImage>( true );
			Assert.Same( texture, card.texture );
		}
	}
}
