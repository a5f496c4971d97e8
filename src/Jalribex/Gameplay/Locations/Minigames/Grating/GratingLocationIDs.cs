/*
 * Asset type based on the framework Enum of GratingLocationID, created from the
 * LocationIDs/Grating menu.
 */
using UnityEngine;
using Pelsara.Framework.Enums;
using System;

namespace Pelsara.Jalribex.Gameplay.Locations.Minigames.Grating
{
  [CreateAssetMenu(menuName = "LocationIDs/Grating")]
  public class GratingLocationIDs : Pelsara.Framework.Enums.Enum<GratingLocationID>
  {
  }
}
