/*
 * Asset type based on the framework Enum of LocationID, created from LocationIDs/LocationIDs.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Locations
{
  [CreateAssetMenu(fileName = "LocationIDs", menuName = "LocationIDs/LocationIDs", order = 0)]
  public class LocationIDs : Pelsara.Framework.Enums.Enum<LocationID>
  {
  }
}
