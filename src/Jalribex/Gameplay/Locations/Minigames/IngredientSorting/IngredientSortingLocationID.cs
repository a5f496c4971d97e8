namespace Pelsara.Jalribex.Gameplay.Locations.Minigames.IngredientSorting
{
  /// <summary>
  /// ID type for ingredient sorting minigame locations, kept alongside its asset list.
  /// </summary>
  public class IngredientSortingLocationID : Pelsara.Jalribex.Gameplay.Locations.LocationID
  {
  }
}
