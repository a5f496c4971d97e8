/*
 * Asset type based on the framework Enum of SectionOverviewID, created from the
 * LocationIDs/SectionOverviewIDs menu.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview
{
  [CreateAssetMenu(fileName = "SectionOverviewIDs", menuName = "LocationIDs/SectionOverviewIDs", order = 0)]
  public class SectionOverviewIDs : Pelsara.Framework.Enums.Enum<SectionOverviewID>
  {
  }
}
