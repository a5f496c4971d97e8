/*
 * A single-input product for the chopping minigame that also references a pooled bowl prefab. The
 * bowl is loaded and unloaded together with the base resources, and its IngredientBowl component
 * is exposed.
 */
using System;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Bowls;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    /// <summary>
    /// A chopped product
    /// </summary>
    [Serializable]
    public class ChoppedProduct : SingleInputProduct
    {
        [SerializeField]
        protected ResourcePooledGameObject bowlPrefab;

        /// <summary>
        /// The bowl for the chopped ingredient
        /// </summary>
        public IngredientBowl BowlPrefab
        {
            // The component is looked up again on every access, and a bowl prefab without an
            // IngredientBowl gives null.
            get { return bowlPrefab.Get().GetComponent<IngredientBowl>(); }
        }

        public override MinigameID MinigameID { get { return MinigameID.Chopping; } }

        protected override void OnLoad()
        {
            base.OnLoad();
            // An unset bowl reference is skipped, so a chopped product without a bowl still loads.
            if (bowlPrefab.IsValid)
            {
                bowlPrefab.Load();
            }
        }

        protected override void OnUnload()
        {
            base.OnUnload();
            if (bowlPrefab.IsValid)
            {
                bowlPrefab.Unload();
            }
        }
    }
}
