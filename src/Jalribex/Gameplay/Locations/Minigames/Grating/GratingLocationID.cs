namespace Pelsara.Jalribex.Gameplay.Locations.Minigames.Grating
{
  /// <summary>
  /// ID type for grating minigame locations, kept alongside its asset list.
  /// </summary>
  public class GratingLocationID : Pelsara.Jalribex.Gameplay.Locations.LocationID
  {
  }
}
