/*
 * An internal contract, since it has no access modifier, for anything that accepts a single float.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    interface IMaterialFloatSettable
    {
        void SetFloat ( float value );
    }
}
