namespace Pelsara.Jalribex.Gameplay.Locations.Minigames.Combining
{
  /// <summary>
  /// ID type for combining minigame locations, kept alongside its asset list.
  /// </summary>
  public class CombiningLocationID : Pelsara.Jalribex.Gameplay.Locations.LocationID
  {
  }
}
