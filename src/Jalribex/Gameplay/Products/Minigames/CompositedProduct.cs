/*
 * Base for multi-input products whose inputs must match the products listed on the
 * ProductCompositionController of a pooled animation prefab. SyncToPrefab pushes missing inputs
 * into the controller, and SyncFromPrefab rebuilds the inputs from the controller. CheckSync
 * compares the two lists in both directions, and OnValidate reports any mismatch as a warning. The
 * animation prefab is loaded and unloaded together with the base resources.
 */
using System.Linq;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    public abstract class CompositedProduct : MultipleInputProduct
    {
        [SerializeField, FormerlySerializedAs("resourceAnimationPrefab")]
        protected ResourcePooledGameObject animationPrefab;

        public GameObject AnimationPrefab
        {
            get { return animationPrefab.Get(); }
        }

        /// <summary>
        /// This method only adds entries. Controller products that are not inputs stay on the
        /// controller, so CheckSync can still fail afterwards.
        /// </summary>
        public void SyncToPrefab()
        {
            var controller = AnimationPrefab.GetComponent<ProductCompositionController>();
            for (var i = 0; i < Inputs.Length; i++)
            {
                if(controller.HasProduct(Inputs[i]))
                {
                    continue;
                }
                controller.Add(Inputs[i]);
            }
            ModifyAsset (controller);
        }

        /// <summary>
        /// Inputs are cleared first and then refilled in controller order with repeats skipped, so
        /// a controller listing A, B, A yields the inputs A, B.
        /// </summary>
        public void SyncFromPrefab()
        {
            var controller = AnimationPrefab.GetComponent<ProductCompositionController>();

            ClearInputs ();

            for (var i = 0; i < controller.ProductCount; i++)
            {
                if (!Inputs.Contains (controller.GetProductAt (i)))
                    AddInput (controller.GetProductAt (i));
            }

            ModifyAsset (this);
        }

        /// <summary>
        /// The body is empty, so neither sync method does further work on the object passed in.
        /// </summary>
        private void ModifyAsset(Object obj)
        {
        }

        /// <summary>
        /// With no animation prefab there is nothing to compare, so the product counts as in sync.
        /// </summary>
        public bool CheckSync()
        {
            if (AnimationPrefab == null)
                return true;

            var controller = AnimationPrefab.GetComponent<ProductCompositionController>();

            for (var i = 0; i < controller.ProductCount; i++)
            {
                if(!Inputs.Contains(controller.GetProductAt(i)))
                {
                    return false;
                }
            }

            // Both directions are checked. With inputs A, B and a controller holding A, B, C, the
            // first loop fails on C; the second loop catches inputs that are missing from the
            // controller.
            for (var i = 0; i < Inputs.Length; i++)
            {
                if(!controller.HasProduct(Inputs[i]))
                {
                    return false;
                }
            }

            return true;
        }

	    protected override void OnValidate()
	    {
	    	base.OnValidate();

            // The warning fires only when a GUID is set but does not resolve; an empty GUID is
            // skipped without a warning.
            if (!string.IsNullOrEmpty(animationPrefab.GUID))
		    {
			    if (!animationPrefab.IsValid)
			    {
				    Debug.LogWarning("Invalid animation prefab", this);
			    }
		    }

		    if (!CheckSync())
		    {
			    Debug.LogWarningFormat(this, "{0} and {1} contain different products, please sync them.", name, AnimationPrefab.name);
		    }
	    }

        protected override void OnLoad()
        {
            base.OnLoad();
            animationPrefab.Load();
        }

        protected override void OnUnload()
        {
            base.OnUnload();
            animationPrefab.Unload();
        }
    }
}
