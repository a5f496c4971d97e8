/*
 * A singleton asset that holds one GUI texture per unlock type, indexed by the enum's integer
 * value, and hands each out wrapped as a PreloadedTexture. Each wrapper is built on the first
 * request for its type and then cached, so later calls for that type return the same object.
 */
namespace Pelsara.Jalribex.Unlock
{
    using Framework.Attributes;
    using General;
    using PlayerData.Locking;
    using Utils;
    using UnityEngine;

    [System.Serializable]
    [CreateAssetMenu]
    public class UnlockVisuals : SingletonScriptableObject<UnlockVisuals>
    {
        [SerializeField]
        [EnumAsIndex(typeof(UnlockItem.Type))]
        private Texture[] unlocksGUITextures;

        /// <summary>
        /// NonSerialized keeps this cache out of the asset, so it starts null after each load and
        /// is rebuilt on demand.
        /// </summary>
        [System.NonSerialized]
        private PreloadedTexture[] unlockPreloadedTextures;

        public LoadableTexture GetUnlockTexture(UnlockItem.Type type)
        {
            if (unlockPreloadedTextures == null)
            {
                unlockPreloadedTextures = new PreloadedTexture[unlocksGUITextures.Length];
            }

            if (unlockPreloadedTextures[(int) type] == null)
            {
                unlockPreloadedTextures[(int) type] = new PreloadedTexture(unlocksGUITextures[(int) type]);
            }

            return unlockPreloadedTextures[(int) type];
        }
    }
}
