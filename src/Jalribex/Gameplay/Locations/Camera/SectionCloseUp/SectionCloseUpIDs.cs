/*
 * Asset type based on the framework Enum of SectionCloseUpID, created from
 * LocationIDs/SectionCloseUpIDs.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp
{
  [CreateAssetMenu(fileName = "SectionCloseUpIDs", menuName = "LocationIDs/SectionCloseUpIDs", order = 0)]
  public class SectionCloseUpIDs : Pelsara.Framework.Enums.Enum<SectionCloseUpID>
  {
  }
}
