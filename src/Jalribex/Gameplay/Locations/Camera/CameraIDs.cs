/*
 * Asset type based on the framework Enum of CameraID, created from Database/CameraIDs.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Locations.Camera
{
  [CreateAssetMenu(menuName = "Database/CameraIDs")]
  public class CameraIDs : Pelsara.Framework.Enums.Enum<CameraID>
  {
  }
}
