/*
 * Declares a sub-prefab type for AvatarGUI that adds no members of its own.
 */
using Pelsara.Framework.Animations;
using Pelsara.Framework.SubPrefab;

namespace Pelsara.Jalribex.Avatars
{
    public class AvatarGUISubPrefab : SubPrefab<AvatarGUI>
    {}
}
