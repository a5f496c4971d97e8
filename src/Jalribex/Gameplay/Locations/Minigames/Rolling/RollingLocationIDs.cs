/*
 * Declares RollingLocationID as a LocationID subtype with no members of its own, plus an asset
 * type based on the framework Enum of it, created from LocationIDs/RollingLocationIDs.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Locations.Minigames.Rolling
{
  public class RollingLocationID : Pelsara.Jalribex.Gameplay.Locations.LocationID
  {
  }

  [CreateAssetMenu(fileName = "RollingLocationIDs", menuName = "LocationIDs/RollingLocationIDs", order = 0)]
  public class RollingLocationIDs : Pelsara.Framework.Enums.Enum<RollingLocationID>
  {
  }
}
