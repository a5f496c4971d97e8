/*
 * Tablet window where the player picks a cuisine; the choice goes back to a callback given by the
 * caller. Show stores the callback and then opens the window. On show, the list is filled from
 * Cuisine.Values with OnCuisineSelected as the handler and kept inactive until the window has
 * loaded. On hide, the list is cleared. IsLoaded reads the loaded state from that list's active
 * flag, so it is false between show and load.
 */
namespace Pelsara.Jalribex.UI.Tablet
{
    using System;
    using Pelsara.Framework.UserInterface;
    using Pelsara.Localizations;
    using Pelsara.Jalribex.Gameplay.Cuisines;
    using Pelsara.Jalribex.UI.Loading;
    using UnityEngine;
    using UnityEngine.UI;

    public class CuisinesSelectionWindow : TabletContentWindow, IOnWindowShow, IOnWindowHidden, IOnWindowLoaded, IOnWindowInitialized
    {
        [SerializeField]
        private CuisineGUIs cuisineGuis = null;
        [SerializeField]
        private ScrollRect scrollRect = null;
        /// <summary>
        /// Set by Show and not cleared on hide, so it keeps the last callback passed in.
        /// </summary>
        private Action<Cuisine> onCuisineSelectedCallback;

        
        protected override LocalizationKey WindowTitleLocalizationKey
        {
            get
            {
                return LocalizationKeys.TabletWindowCuisinesSelection;
            }
        }
        
        protected override WindowID HeaderWindowID {
            get {
                return WindowID.TabletHeaderCuisineSelection;
            }
        }
        
        public void Show (Action<Cuisine> targetOnCuisineSelected)
        {
            this.onCuisineSelectedCallback = targetOnCuisineSelected;
            this.Open ();
        }

        public void OnCuisineSelected(Cuisine cuisine)
        {
            // A selection made while no callback is set is ignored.
            if (this.onCuisineSelectedCallback != null)
            {
                this.onCuisineSelectedCallback (cuisine);
            }
        }
        
        public void OnWindowShow()
        {
            this.cuisineGuis.Populate(Cuisine.Values, OnCuisineSelected);
            // Stays inactive until OnWindowLoaded switches it on.
            this.cuisineGuis.gameObject.SetActive(false);
        }
        
        public void OnWindowHidden()
        {
            this.cuisineGuis.Clear();
        }
        
        public void OnWindowLoaded()
        {
            this.cuisineGuis.gameObject.SetActive(true);
        }
        
        public void OnWindowInitialized(Window window)
        {
            // Runs the same population step as showing, so the list is built at initialization
            // too.
            OnWindowShow();
        }
        
        public bool IsLoaded()
        {
            return this.cuisineGuis.gameObject.activeSelf;
        }
        
        public void LockScroll(bool value)
        {
            // True turns off horizontal scrolling and false turns it back on; the vertical setting
            // is left as it is.
            this.scrollRect.horizontal = !value;
        }
    }
}
