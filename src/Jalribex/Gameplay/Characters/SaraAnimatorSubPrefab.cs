/*
 * Sub-prefab wrapper whose Instance gives SaraService the SaraAnimator.
 */
using Pelsara.Framework.SubPrefab;

namespace Pelsara.Jalribex.Gameplay.Characters
{
    public class SaraAnimatorSubPrefab : SubPrefab<SaraAnimator>
    {
    }
}
