/*
 * Closes SubPrefab over GameObject, so the component clones whole prefab objects.
 */
using UnityEngine;

namespace Pelsara.Framework.SubPrefab
{
    public class GameObjectSubPrefab : SubPrefab<GameObject>
    {

    }
}
