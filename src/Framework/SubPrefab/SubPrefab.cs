/*
 * Non-generic base MonoBehaviour through which code can reach any SubPrefab's instance, prefab,
 * creation and removal without knowing its type argument.
 */
using UnityEngine;

namespace Pelsara.Framework.SubPrefab
{
    public abstract class SubPrefab : MonoBehaviour
    {
        public abstract GameObject InstanceGameObject { get; }

        public abstract Object PrefabObject { get; }

        public abstract void Instantiate();

        public abstract void Remove();
    }
}
