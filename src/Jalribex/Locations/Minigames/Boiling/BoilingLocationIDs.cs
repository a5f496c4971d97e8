/*
 * Asset type based on the framework Enum of BoilingLocationID, created from the
 * LocationIDs/BoilingLocationIDs menu.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Locations.Minigames.Boiling
{
  [CreateAssetMenu(menuName = "LocationIDs/BoilingLocationIDs", fileName = "BoilingLocationIDs")]
  public class BoilingLocationIDs : Pelsara.Framework.Enums.Enum<BoilingLocationID>
  {
  }
}
