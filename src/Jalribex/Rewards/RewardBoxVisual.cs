/*
 * Describes reward box visuals. Static properties resolve four named entries lazily from a
 * registry collection, in the same way as the other ID classes. Each instance carries a prefab and
 * a texture that is rendered from that prefab on demand. GUITexture asks the snapshot renderer to
 * shoot the prefab from a fixed camera location at a fixed size, then caches the result per
 * instance.
 */
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.Snapshots.Camera;
using UnityEngine;

namespace Pelsara.Jalribex.Rewards
{
    public class RewardBoxVisual : EnumItem
    {
        static RewardBoxVisuals values;

        static RewardBoxVisual small;
        static RewardBoxVisual medium;
        static RewardBoxVisual large;
        static RewardBoxVisual guest;

        /// <summary>
        /// Filled through Unity serialization and never assigned in this class; Prefab returns it
        /// unchanged, and GUITexture renders from it.
        /// </summary>
        [SerializeField]
        GameObject prefab;
        /// <summary>
        /// Not serialized, since it is private without SerializeField, so the rendered texture
        /// exists only at runtime and separately for each instance.
        /// </summary>
        Texture guiTexture;

        public static RewardBoxVisuals Values
        {
            get
            {
                if (values == null) { values = (RewardBoxVisuals)EnumRegistry.GetEnum("c3c93b463a4112446b47eb9a11127aba"); }
                return values;
            }
        }
        public static RewardBoxVisual Small
        {
            get
            {
                if (small == null && Values != null) { small = (RewardBoxVisual)Values.GetEnumItem("64d96b8606315c44587a0bd366011f20"); }
                return small;
            }
        }
        public static RewardBoxVisual Medium
        {
            get
            {
                if (medium == null && Values != null) { medium = (RewardBoxVisual)Values.GetEnumItem("f39778f806f1a0a41891a443b378cfe9"); }
                return medium;
            }
        }
        public static RewardBoxVisual Large
        {
            get
            {
                if (large == null && Values != null) { large = (RewardBoxVisual)Values.GetEnumItem("1f6e586c94c56f04f91c479e9b951a2e"); }
                return large;
            }
        }
        public static RewardBoxVisual Guest
        {
            get
            {
                if (guest == null && Values != null) { guest = (RewardBoxVisual)Values.GetEnumItem("6e721d091f917c14db5eba7c2b8dc774"); }
                return guest;
            }
        }
        public GameObject Prefab
        {
            get { return prefab; }
        }
        public Texture GUITexture
        {
            get
            {
                // Unity's == treats a destroyed texture as null, so a texture destroyed elsewhere
                // is rendered again on the next read; a null result from ShootPrefab is likewise
                // retried.
                if (guiTexture == null)
                {
                    guiTexture = SnapshotSystem.Renderer.ShootPrefab(Prefab, SnapshotCameraLocationID.ProductDisplay, SnapshotSizes.RewardBoxVisual, null);
                }
                return guiTexture;
            }
        }
    }
}
