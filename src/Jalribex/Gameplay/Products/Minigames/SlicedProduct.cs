/*
 * Describes a single-input product for the slicing minigame, carrying the utensil to use, an
 * optional sliced-effect override object and the ingredient bowl prefab. OnLoad and OnUnload first
 * call the base class, then load or unload each of the two pooled resources only when it is valid.
 * Because of that, the SlicedEffectOverride and BowlPrefab accessors expect OnLoad to have run
 * first.
 */
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Bowls;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Utensils;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [System.Serializable]
    public class SlicedProduct : SingleInputProduct
    {
        [SerializeField] private Utensil utensil = null;
        public override Utensil Utensil => this.utensil;

        [SerializeField]
        [FormerlySerializedAs("slicedEffect")] private ResourcePooledGameObject slicedEffectOverride;
        protected override void OnLoad()
        {
            base.OnLoad();
            if (this.slicedEffectOverride.IsValid)
            {
                this.slicedEffectOverride.Load();
            }

            if (this.bowlPrefab.IsValid)
            {
                this.bowlPrefab.Load();
            }
        }

        protected override void OnUnload()
        {
            base.OnUnload();
            if (this.slicedEffectOverride.IsValid)
            {
                this.slicedEffectOverride.Unload();
            }

            if (this.bowlPrefab.IsValid)
            {
                this.bowlPrefab.Unload();
            }
        }
    
        public GameObject SlicedEffectOverride => this.slicedEffectOverride.Get();

        [SerializeField] protected ResourcePooledGameObject bowlPrefab;
        /// <summary>
        /// Looks up the IngredientBowl component on the loaded object again on every access.
        /// </summary>
        public IngredientBowl BowlPrefab => this.bowlPrefab.Get().GetComponent<IngredientBowl>();
        
        public override MinigameID MinigameID => MinigameID.Slicing;
    }
}
