using System.Globalization;
using System.IO;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Minigames.Rolling;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Start
{
	/// <summary>
	/// The shipped recipes whose steps are the peeling, wrapping, processing, refrigerating and resting minigames, each in a
	/// cuisine of its own, chosen from the storage and cooked from the phone by typed lines to a stored dish.
	/// </summary>
	[Collection( "Engine" )]
	public class RecipesBTests
	{
		/// <summary>
		/// The player's next line for the games JobTests doesn't play: a drag along the peeling's or wrapping's arrow, the
		/// processor's power button once it takes input; null for the others (the resting and the fridge take no input).
		/// </summary>
		internal static string NextLine()
		{
			var arrow = Host.SceneBuilder.Find( "UI" ).GetComponentInChildren<SwipeArrowGUI>();
			foreach( string surface in new[] { "UI/Peeling/arrowController/touchController", "UI/Wrapping/arrowController/touchController" } )
				if( arrow != null && JobTests.Active( surface ) )
				{
					float angle = arrow.transform.localEulerAngles.z * Mathf.Deg2Rad;
					return string.Format( CultureInfo.InvariantCulture, "drag {0} {1:0} {2:0}\nframes 3", surface, -Mathf.Sin( angle ) * 200f, Mathf.Cos( angle ) * 200f );
				}
			const string power = "Game/Kitchen/Processor/PowerButton";
			return Host.SceneBuilder.Find( power ).GetComponent<PowerButton>().AcceptInput ? "tap " + power : null;
		}

		/// <summary>
		/// From the storage's empty dish slot, the cuisine at that place of the list, its first recipe, a bag bought and picked;
		/// cooked, each of the stations or touch surfaces given played on; the results' continue.
		/// </summary>
		static void CookFromTheStart( int cuisine, string recipe, params string[] played )
		{
			TestGame.BootPastTutorial();
			var printed = new StringWriter();
			var device = new Host.Device( printed );
			foreach( string line in JobTests.ChooseARecipeAndBuyItsBag.Replace( "cuisineGuis/itemTemplate[1]", "cuisineGuis/itemTemplate[" + cuisine + "]" ).Split( '\n' ) )
				device.Execute( line );
			device.Execute( "tap UI/RecipeDetailsWindow/cookButton" );
			device.Execute( "frames 60" );
			JobTests.CookTheRunningRecipe( device, printed, NextLine );
			device.Execute( "tap UI/RecipeResultsWindow/continueButton" );
			device.Execute( "frames 30" );

			Assert.Empty( ServiceLocator.Instance.GetService<RecipeService>().RunningRecipes );
			StoredDish dish = Assert.Single( ServiceLocator.Instance.GetService<DishInventoryService>().GetStoredDishes() );
			Assert.Equal( recipe, dish.Recipe.Name );
			Assert.True( dish.TotalScore > 0 );
			foreach( string part in played ) Assert.Contains( part, printed.ToString() );
			Assert.DoesNotContain( "? ", printed.ToString() );
		}

		[Fact]
		public void IndianSamosasArePeeledAndFoldedToAStoredDish()
		{
			CookFromTheStart( 5, "Samosas", "dragged UI/Peeling/", "dragged UI/Wrapping/" );
		}

		[Fact]
		public void DessertsLimeAndMintSorbetIsProcessedAndRefrigeratedToAStoredDish()
		{
			CookFromTheStart( 9, "LimeAndMintSorbet", "tapped Game/Kitchen/Processor/PowerButton", "tapped Game/Kitchen/ButtonRefrigerating" );
		}

		[Fact]
		public void FrenchQuicheLorraineIsRestedAndBakedToAStoredDish()
		{
			CookFromTheStart( 8, "QuicheLorraine", "tapped Game/Kitchen/ButtonResting", "tapped Game/Kitchen/Oven/PowerButton" );
		}

		[Fact]
		public void JapaneseVegetarianSushiIsWrappedToAStoredDish()
		{
			CookFromTheStart( 7, "SushiVegetarian", "dragged UI/Wrapping/" );
		}
	}
}
