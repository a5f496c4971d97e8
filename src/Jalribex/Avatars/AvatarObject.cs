/*
 * Builds an avatar's visual from AvatarData. Initialize destroys any previously spawned parts,
 * then instantiates each part item's prefab and tints its first renderer with the part's four
 * colours. Each item is then either attached under the transform linked to its location, or has
 * its skinned mesh passed to RemapBones with that transform and moved under this object. The
 * location-to-transform map is built once, on the first Initialize call. Animate fires the
 * animator trigger found by indexing the serialized trigger list with an AnimationType, so that
 * list must follow the enum's order. Release destroys every tracked spawned object.
 */
using System.Collections.Generic;
using Pelsara.Framework.Attributes;
using Pelsara.Jalribex.Avatars.PartLocations;
using Pelsara.Jalribex.Avatars.Parts;
using UnityEngine;

namespace Pelsara.Jalribex.Avatars
{
    public class AvatarObject : MonoBehaviour
    {
        /// <summary>
        /// Each location may appear only once here, because building the lookup uses
        /// Dictionary.Add, which throws on a duplicate key.
        /// </summary>
        [SerializeField] private PartLocationTransformLink[] partLocationTransformLinks;

        private Dictionary<AvatarPartLocation, PartLocationTransformLink> partLocationTransformDictionary;

        /// <summary>
        /// Animate indexes this list by (int)AnimationType, so entry order must match the enum
        /// declaration order; a list shorter than the enum makes Animate throw for the missing
        /// values.
        /// </summary>
        [SerializeField]
        [EnumAsIndex(typeof(AnimationType))]
        private List<AnimationParameter> animationTriggers;


        private AvatarData data;
        /// <summary>
        /// Every object created by SpawnPartItem is recorded here so Release can destroy it; in the
        /// skinned-mesh case it is the mesh object, not the prefab root.
        /// </summary>
        private List<GameObject> partObjects = new List<GameObject>();
        public AvatarData AvatarData { get { return data; } }
        private Animator animator;

        [System.Serializable]
        public class PartLocationTransformLink
        {
            public AvatarPartLocation location;
            public Transform transform;
        }

        /// <summary>
        /// The numeric value of each member is used as an index into animationTriggers, so
        /// inserting or reordering members changes which trigger each one fires.
        /// </summary>
        public enum AnimationType
        {
            Yes,
            Woohoo,
            Neutral,
            Happy,
            VeryHappy,
            Unhappy,
            Surprised,
            VeryHappyLooping,
            UnhappyLooping
        }

        [System.Serializable]
        public class AnimationParameter
        {
            [Pelsara.Framework.Animations.AnimatorParameter(AnimatorControllerParameterType.Trigger)]
            public string parameter;
        }

        private void Awake()
        {
            // Passing true also finds an Animator on an inactive child.
            animator = GetComponentInChildren<Animator>(true);
        }




        public void Initialize(AvatarData data)
        {
            // The lookup must exist before SpawnPartItem reads it; the call returns at once after
            // the first build.
            InitializeLocationDictionary();
            // Clearing first keeps a re-initialized avatar from keeping the previous avatar's
            // parts.
            Release();
            this.data = data;

            for (var i = 0; i < data.Parts.Length; i++)
            {
                var part = data.Parts[i];

                // Null entries and entries whose part was never chosen (for example by
                // AvatarPartData.GenerateRandom on an empty list) are skipped.
                if (part != null && part.Part != null)
                {
                    SpawnPart(data.Parts[i]);
                }
            }

            // Runs after spawning so the newly created parts are moved to the UI layer along with
            // the rest of the hierarchy.
            gameObject.SetLayerRecursive(Layers.UI);
        }

        private void InitializeLocationDictionary()
        {
            if (partLocationTransformDictionary != null)
            {
                return;
            }

            partLocationTransformDictionary = new Dictionary<AvatarPartLocation, PartLocationTransformLink>();
            for (int i = 0; i < partLocationTransformLinks.Length; i++)
            {
                partLocationTransformDictionary.Add(partLocationTransformLinks[i].location,
                    partLocationTransformLinks[i]);
            }
        }

        private void SpawnPart(AvatarPartData partData)
        {
            for (int i = 0; i < partData.Part.Items.Count; i++)
            {
                partObjects.Add(SpawnPartItem(partData, partData.Part.Items[i]));
            }
        }

        private GameObject SpawnPartItem(AvatarPartData partData, AvatarPart.Item partItem)
        {
            // The prefab asset is unloaded as soon as the instance exists; the spawned copy is
            // what gets tinted and attached.
            var spawnedObject = Instantiate(partItem.Prefab.Get<GameObject>());
            partItem.Prefab.Unload();
            // Throws KeyNotFoundException if the item's location has no entry in
            // partLocationTransformLinks.
            var partLocationTransform = partLocationTransformDictionary[partItem.Location].transform;
            // Only the first Renderer in the spawned hierarchy is tinted; reading
            // renderer.material gives this object its own material copy, so other instances of the
            // prefab are unaffected.
            var renderer = spawnedObject.GetComponentInChildren<Renderer>();

            // The four colours go to the shader slots in field order (PrimaryA, PrimaryB,
            // SecondaryA, SecondaryB), and PrimaryA is also written as the material's main colour.
            renderer.material.SetColor("_PrimaryColor", partData.ColorSetting.PrimaryA);
            renderer.material.SetColor("_SecondaryColor", partData.ColorSetting.PrimaryB);
            renderer.material.SetColor("_TertiaryColor", partData.ColorSetting.SecondaryA);
            renderer.material.SetColor("_QuartiaryColor", partData.ColorSetting.SecondaryB);
            renderer.material.color = partData.ColorSetting.PrimaryA;

            // In the remap branch the mesh is reparented to the avatar root and the rest of the
            // spawned prefab is discarded, so only the mesh object is tracked.
            if (partItem.RemapSkinnedMesh)
            {
                var skinnedMesh = renderer as SkinnedMeshRenderer;
                if (skinnedMesh != null)
                {
                    skinnedMesh.RemapBones(partLocationTransform);
                    skinnedMesh.transform.SetParent(transform);
                    // The mesh was reparented first, so it is not destroyed along with its former
                    // root; Unity's Destroy also runs only at the end of the frame.
                    Destroy(spawnedObject);
                    spawnedObject = skinnedMesh.gameObject;
                }
            }
            else
            {
                // Passing false keeps the local transform values, and zeroing them snaps the part
                // onto the attachment point.
                spawnedObject.transform.SetParent(partLocationTransform, false);
                spawnedObject.transform.localPosition = Vector3.zero;
                spawnedObject.transform.localRotation = Quaternion.identity;
            }

            return spawnedObject;
        }

        public void Animate(AnimationType animation)
        {
            animator.SetTrigger(animationTriggers[(int)animation].parameter);
        }

        public void Release()
        {
            for (int i = 0; i < partObjects.Count; i++)
            {
                // The null check skips entries already destroyed by other code, which Unity's
                // overloaded equality reports as null.
                if (partObjects[i] != null)
                {
                    Destroy(partObjects[i]);
                }
            }

            partObjects.Clear();
            data = null;
        }


        /// <summary>
        /// Editor context-menu action that previews a random avatar; Gender.None resolves to the
        /// female part list in AvatarParts.GetByGender.
        /// </summary>
        [ContextMenu("Show random")]
        private void ShowRandom()
        {
            Initialize(AvatarData.GenerateRandom(Gender.None));
        }
    }
}
