/*
 * Asset type based on the framework Enum of SaraLocationID, created from the
 * LocationIDs/SaraLocationIDs menu.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Locations.Characters.Sara
{
  [CreateAssetMenu(fileName = "SaraLocationIDs", menuName = "LocationIDs/SaraLocationIDs", order = 0)]
  public class SaraLocationIDs : Pelsara.Framework.Enums.Enum<SaraLocationID>
  {
  }
}
