/*
 * Declares an asset type over FoodType, creatable from the Database/FoodTypes menu.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{
	[CreateAssetMenu(menuName = "Database/FoodTypes")]
	public class FoodTypes : Enum<FoodType>
	{
        
    }
}
