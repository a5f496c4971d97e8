/*
 * Holds the cuisine item GUIs, keyed by Cuisine. When the window finishes loading, it pops every
 * item in with a scale tween, one by one in enumeration order. It can also look up an item by its
 * cuisine.
 */
namespace Pelsara.Jalribex.UI.Tablet
{
    using Pelsara.Framework.UserInterface;
    using Pelsara.Jalribex.Gameplay.Cuisines;
    using Pelsara.Jalribex.UI.Generic;
    using Pelsara.Jalribex.UI.Loading;
    using Pelsara.Jalribex.UI.UIKit;
    using Pelsara.Jalribex.UI.UIKit.Items.Cuisines;
    using UnityEngine;
    
    public class CuisineGUIs : InteractableItemDictionaryGUI<Cuisine, CuisineGUI>, IOnWindowLoaded
    {
        public void OnWindowLoaded()
        {
            // Goes up by one per item and is passed to each tween, so every item gets its own
            // position in the sequence.
            var index = 0;
            foreach (var kvp in this.Items)
            {
                Transform t = kvp.Value.transform;
                // Each item starts at zero scale so the tween grows it from nothing.
                t.localScale = new Vector3 (0, 0, 0);
                UiKitConfiguration.DoScaleInTween (t, index, false);
                index++;
            }
        }

        /// <summary>
        /// Linear scan over Items. Returns null when no key equals the given cuisine.
        /// </summary>
        public CuisineGUI GetCuisineGUIOfType (Cuisine cuisine)
        {
            foreach (var kvp in this.Items)
            {
                if (kvp.Key == cuisine)
                {
                    return kvp.Value;
                }
            
            }
            return null;
        }
    }
}
