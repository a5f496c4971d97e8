/*
 * A minigame product built from exactly one serialized input, which is exposed to the base class
 * as a one-element array. An optional pooled override visual can replace the input's own prefab
 * when the input is measured or spawned, and it is loaded and unloaded together with the base
 * resources. Validation clears the input if it would form a dependency loop. The spawn helpers
 * create the input visual and can reparent it or return one of its components.
 */
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Minigames;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    public abstract class SingleInputProduct : MinigameProduct
    {
        [SerializeField]
        private InputProduct input;

        private InputProduct Input { get { return input; } }

        [SerializeField, FormerlySerializedAs("overrideInputProduct"), Tooltip("Use this if you want to use another visual instead of the visual of the input")]
        protected ResourcePooledGameObject overrideInputVisual;

        private GameObject OverrideInputVisual
        {
            get { return overrideInputVisual.Get(); }
        }

        [System.NonSerialized]
        private InputProduct[] inputs;
        /// <summary>
        /// The array is cached in play mode but rebuilt on each read in the editor, so a changed
        /// input is seen at once. With no input it holds a single null rather than being empty, so
        /// the base validation warns about a null slot.
        /// </summary>
        public override InputProduct[] Inputs
        {
            get
            {
                if (!Application.isPlaying)
                {
                    inputs = null;
                }

                if (inputs == null)
                {
                    inputs = new InputProduct[] { Input };
                }
                return inputs;
            }
        }

        protected override void OnValidate()
        {
            base.OnValidate();
            if (input == null)
            {
                return;
            }
            if (!(input is MinigameProduct))
            {
                return;
            }
            MinigameProduct minigameDependency = input as MinigameProduct;
            // If the input's dependency tree already holds this product, the link would loop, so
            // the input is cleared.
            if (minigameDependency.ContainsInput(this))
            {
                Debug.LogWarning("Found dependency loop");
                input = null;
            }
        }

        protected override void OnLoad()
        {
            base.OnLoad();
            if (overrideInputVisual.IsValid)
            {
                overrideInputVisual.Load();
            }
        }

        protected override void OnUnload()
        {
            base.OnUnload();
            if (overrideInputVisual.IsValid)
            {
                overrideInputVisual.Unload();
            }
        }

        protected GameObject SpawnInputPrefab
        {
            get
            {
                // The override visual wins. Otherwise this falls back to the input's Prefab.
                if (OverrideInputVisual != null)
                {
                    return OverrideInputVisual;
                }
                return Input.Prefab.Get();
            }
        }

        /// <summary>
        /// The count comes from an IHasActions component on the visual that would be spawned, and a
        /// visual without one counts as a single action.
        /// </summary>
        public int GetActionCount()
        {
            var hasAction = SpawnInputPrefab.GetComponent<IHasActions>();
            if (hasAction != null)
            {
                return hasAction.ActionCount;
            }
            return 1;
        }

        /// <summary>
        /// An override visual is spawned from the simple pool directly; otherwise spawning is
        /// handed to the input's own Spawn.
        /// </summary>
        public GameObject SpawnInput()
        {
            if (OverrideInputVisual != null)
            {
                return SimplePool.Spawn(OverrideInputVisual);
            }

            return input.Spawn();
        }

        /// <summary>
        /// A null from SpawnInput is passed back as null. Passing false for worldPositionStays
        /// keeps the object's local position, rotation and scale relative to the new parent.
        /// </summary>
        public GameObject SpawnInputAt(Transform parent)
        {
            var output = SpawnInput();
            if (output == null)
            {
                return null;
            }
            output.transform.SetParent(parent, false);
            return output;
        }

        /// <summary>
        /// Expects SpawnInput to return an object; if that object has no T component, the result is
        /// null.
        /// </summary>
        public T SpawnInput<T>() where T : MonoBehaviour
        {
            return SpawnInput().GetComponent<T>();
        }
    }
}
