/*
 * Asset listing avatar part categories, created from the Database/AvatarPartCategories menu; adds
 * nothing to its base.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Avatars.PartCategories
{
    [CreateAssetMenu(fileName = "AvatarPartCategories", menuName = "Database/AvatarPartCategories")]
    public class AvatarPartCategories : Framework.Enums.Enum<AvatarPartCategory> { }
}
