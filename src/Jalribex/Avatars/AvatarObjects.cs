/*
 * Singleton asset holding the avatar object prefab; CreateInstance returns an inactive copy, which
 * the texture loaders activate for rendering.
 */
using Pelsara.Jalribex.Utils;
using UnityEngine;

namespace Pelsara.Jalribex.Avatars
{
    [CreateAssetMenu]
    public class AvatarObjects : SingletonScriptableObject<AvatarObjects>
    {
        [SerializeField]
        private AvatarObject avatarObjectPrefab;

        public AvatarObject Prefab { get { return avatarObjectPrefab; } }

        public AvatarObject CreateInstance()
        {
            var instance = Instantiate(Prefab);
            instance.gameObject.SetActive(false);
            return instance;
        }
    }
}
