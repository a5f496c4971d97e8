/*
 * Asset type based on the framework Enum of EnvironmentButtonID, created from the
 * LocationIDs/EnvironmentButtonIDs menu.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Locations.Buttons
{
  [CreateAssetMenu(fileName = "EnvironmentButtonIDs", menuName = "LocationIDs/EnvironmentButtonIDs", order = 0)]
  public class EnvironmentButtonIDs : Pelsara.Framework.Enums.Enum<EnvironmentButtonID>
  {
  }
}
