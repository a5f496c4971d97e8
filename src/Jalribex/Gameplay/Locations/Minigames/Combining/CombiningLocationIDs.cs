/*
 * Asset type based on the framework Enum of CombiningLocationID, created from
 * LocationIDs/CombiningLocationIDs.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Locations.Minigames.Combining
{
  [CreateAssetMenu(menuName = "LocationIDs/CombiningLocationIDs")]
  public class CombiningLocationIDs : Pelsara.Framework.Enums.Enum<CombiningLocationID>
  {
  }
}
