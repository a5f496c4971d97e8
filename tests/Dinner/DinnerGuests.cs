using System.Collections.Generic;
using System.Linq;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.Sheets;
using UnityEngine;

namespace Jalribex.Tests.Dinner
{
	/// <summary>
	/// The guests as the dinner party service makes them from the shipped guests sheet, and the
	/// shipped recipes a party serves.
	/// </summary>
	static class DinnerGuests
	{
		public static List<Guest> FromSheet()
		{
			var guests = new List<Guest>();
			foreach( GuestsRecord record in Resources.Load<GuestsSheet>( "Sheets/GuestsSheet" ) )
			{
				guests.Add( new Guest( record ) );
			}
			return guests;
		}

		public static SelectedRecipe Dish( string recipeName )
		{
			return new SelectedRecipe( Recipe.Values.First( r => r.Name == recipeName ), IngredientQualityType.Level1 );
		}
	}
}
