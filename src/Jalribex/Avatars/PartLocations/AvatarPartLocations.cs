/*
 * Asset listing avatar part locations, created from the Database/AvatarPartLocations menu; adds
 * nothing to its base.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Avatars.PartLocations
{
    [CreateAssetMenu(fileName = "AvatarPartLocations", menuName = "Database/AvatarPartLocations")]
    public class AvatarPartLocations : Framework.Enums.Enum<Avatars.PartLocations.AvatarPartLocation> { }
}
