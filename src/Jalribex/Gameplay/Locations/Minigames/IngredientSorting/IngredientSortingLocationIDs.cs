/*
 * Asset type based on the framework Enum of IngredientSortingLocationID, created from
 * LocationIDs/IngredientSortingLocationIDs with the default file name
 * IngredientSortingLocationIDs.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Locations.Minigames.IngredientSorting
{
  [CreateAssetMenu(fileName = "IngredientSortingLocationIDs", menuName = "LocationIDs/IngredientSortingLocationIDs", order = 0)]
  public class IngredientSortingLocationIDs : Pelsara.Framework.Enums.Enum<IngredientSortingLocationID>
  {
  }
}
