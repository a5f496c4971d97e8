/*
 * A minigame product that keeps its inputs as a serialized array. The array can be rebuilt through
 * ClearInputs and AddInput, and validation clears any input that would create a dependency loop.
 */
using System;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.Gameplay.Minigames;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    public abstract class MultipleInputProduct : MinigameProduct
    {
        [SerializeField]
        private InputProduct[] inputs;

        public override InputProduct[] Inputs { get { return inputs; } }

        protected override void OnValidate()
        {
            base.OnValidate();

            if (inputs == null)
            {
                return;
            }

            for (var i = 0; i < inputs.Length; ++i)
            {
                var input = inputs[i] as MinigameProduct;
                if (input == null)
                {
                    continue;
                }
                // An input that already contains this product would make the tree cyclic. The slot
                // is set to null rather than removed, so the array length stays the same.
                if (input.ContainsInput(this))
                {
                    Debug.LogWarning("Found dependency loop");
                    inputs[i] = null;
                }
            }
        }

        public void ClearInputs()
        {
            inputs = new InputProduct[0];
        }

        /// <summary>
        /// Grows the array by one on each call; a null array throws here, and ClearInputs leaves an
        /// empty array that is ready for appending.
        /// </summary>
        public void AddInput(InputProduct product)
        {
            Array.Resize(ref inputs, inputs.Length + 1);
            inputs[inputs.Length - 1] = product;
        }
    }
}
