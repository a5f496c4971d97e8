/*
 * Asset type based on the framework Enum of BakingLocationID, created from LocationIDs/Baking.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Locations.Minigames.Baking
{
  [CreateAssetMenu(menuName = "LocationIDs/Baking")]
  public class BakingLocationIDs : Pelsara.Framework.Enums.Enum<BakingLocationID>
  {
  }
}
