/*
 * One attachment location for avatar parts; AvatarObject uses it as the key linking part items to
 * transforms.
 */
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Avatars.PartLocations
{
    public class AvatarPartLocation : EnumItem
    { }
}
