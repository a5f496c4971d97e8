/*
 * Fills a pooled cuisine card with a cuisine's name, icon, notification badge and presentation
 * texture. Initialize sets the name, icon and badge right away. The texture arrives through window
 * loading: OnGetLoadables adds the cuisine's texture to the window's list, and OnWindowLoaded
 * assigns it once loading is done. Spawning and despawning clear the bound cuisine and image, so a
 * reused instance does not show the previous cuisine. For the image to appear, Initialize has to
 * run before the window collects its loadables.
 */
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.UI.Tablet;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.Cuisines
{
    public class CuisineGUIStatus : MonoBehaviour, IOnDespawn, IOnSpawn, IOnWindowGetLoadables, IOnWindowLoaded
    {
        [SerializeField]
        private Status status;
        [SerializeField]
        private Text cuisineName = null;
        [SerializeField]
        private RawImage cuisineImage = null;
        [SerializeField]
        private NotificationIconGUI notificationIcon = null;
        [SerializeField]
        private Image cuisineIcon = null;

        protected Cuisine cuisine = null;

        public Status Status { get { return status; } }

        public void Activate()
        {
            gameObject.SetActive(true);
        }

        public void Deactivate()
        {
            gameObject.SetActive(false);
        }

        public virtual void Initialize(Cuisine targetCuisine)
        {
            this.cuisine = targetCuisine;

            cuisineName.text = cuisine.DisplayName;

            // The badge appears only for an unlocked cuisine with at least one recipe the user has
            // not yet seen as unlocked. The loop stops at the first such recipe.
            bool isNotificationVisible = false;
            if (!cuisine.IsLocked && notificationIcon != null)
            {
                for (int i = 0; i < cuisine.Recipes.Count; i++)
                {
                    Recipe recipe = cuisine.Recipes[i];
                    if (!recipe.UserHasSeenAsUnlocked)
                    {
                        isNotificationVisible = true;
                        break;
                    }
                }
            }

            if (notificationIcon != null)
                notificationIcon.Visible = isNotificationVisible;

            if (cuisineIcon != null)
            {
                cuisineIcon.enabled = true;
                cuisineIcon.sprite = cuisine.CuisineIcon;
            }
        }

        /// <summary>
        /// Only the cuisine and the image are reset here. Initialize overwrites the name, icon and
        /// badge.
        /// </summary>
        public void Clear()
        {
            this.cuisine = null;
            cuisineImage.texture = null;
        }

        public void OnDespawn()
        {
            Clear();
        }

        public void OnSpawn()
        {
            Clear();
        }

        public void OnGetLoadables(IList<ILoadable> loadables)
        {
            // Without a bound cuisine nothing is requested, and OnWindowLoaded then leaves the
            // image empty.
            if (cuisine != null)
            {
                loadables.Add(cuisine.PresentationGUITexture);
            }
        }

        public void OnWindowLoaded()
        {
            if (cuisine != null)
            {
                cuisineImage.texture = cuisine.PresentationGUITexture.Texture;
            }
        }
    }
}
