/*
 * Shows the player's ingredient bags as a list of toggle entries, plus one extra entry that is
 * visible only while a reward video for AdReason.MysteryIngredientBag is available. Each time the
 * window is shown, the list is rebuilt from LocalPlayer's bag list. In interactive mode one toggle
 * is switched on: the entry the player last turned on if the tutorial has been played, otherwise
 * the first owned bag. In read-only mode every toggle is off and locked.
 * DispatchOnTogglesChangedEvent records the last entry turned on and notifies subscribers, and
 * GetActiveIngredientBag reads back which toggle is on. Interactive must be set before the window
 * is shown, because OnWindowShow reads it.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tutorial;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.RewardAd;
using Pelsara.Jalribex.UI.Tablet.RecipeDetail;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.IngredientBags
{
    public class IngredientBagGUIs : AnimatedItemDictionaryGUI<IngredientBagItem, IngredientBagGUI>, IOnWindowShow, IOnWindowFocus
    {
        /// <summary>
        /// Queried on show and on focus to decide whether the extra ad-driven entry is visible.
        /// </summary>
        private ServiceReference<RewardAdGUIService> rewardAdService;
        
        public event Action OnTogglesChangedEvent;

        [SerializeField]
        private ToggleGroup toggleGroup;

        public ToggleGroup ToggleGroup
        {
            get
            {
                return toggleGroup;
            }
        }

        /// <summary>
        /// Read by OnWindowShow, Refresh and OnWindowFocus. It defaults to false, so the list is
        /// read-only until Interactive is set.
        /// </summary>
        private bool interactive;

        /// <summary>
        /// The entry whose toggle was last turned on, recorded by DispatchOnTogglesChangedEvent.
        /// OnWindowShow re-selects it instead of picking the first owned bag.
        /// </summary>
        private IngredientBagGUI ingredientBagGUI;

        [SerializeField]
        private MysteryBagGUI mysteryBagGUI;

        public bool Interactive
        {
            set
            {
                interactive = value;
            }
        }

        public void OnWindowShow()
        {
            // Clearing before Populate rebuilds the entries from the current bag list rather than
            // adding to the previous ones.
            Clear();
            Populate(LocalPlayer.Instance.IngredientBags.ItemsAsList);

            if (interactive)
            {
                mysteryBagGUI.Initialize();
                // Moving it to the last sibling keeps it after the freshly populated bag entries
                // in layout order.
                mysteryBagGUI.transform.SetAsLastSibling();
                mysteryBagGUI.gameObject.SetActive(rewardAdService.Reference.GetIsRewardVideoAvailable(AdReason.MysteryIngredientBag));

                // The previous choice is restored only once the tutorial has been played.
                // Otherwise the first bag with OwnedCount > 0 in iteration order is chosen, and if
                // no bag is owned, no toggle is turned on.
                if (ingredientBagGUI != null && SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial())
                {
                    ingredientBagGUI.Toggle.isOn = true;
                }
                else
                {
                    foreach (var pair in Items)
                    {
                        if (pair.Key.OwnedCount > 0)
                        {
                            pair.Value.Toggle.isOn = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                // In read-only mode every toggle is switched off and made non-interactable, so
                // GetActiveIngredientBag returns null.
                foreach (var pair in Items)
                {
                    pair.Value.Toggle.isOn = false;
                    pair.Value.Toggle.interactable = false;
                }
            }
        }

        /// <summary>
        /// Returns the key of the first entry whose toggle is on, or null when none is on.
        /// </summary>
        public IngredientBagItem GetActiveIngredientBag()
        {
            foreach (var pair in Items)
            {
                if (!pair.Value.Toggle.isOn)
                {
                    continue;
                }

                return pair.Key;
            }

            return null;
        }

        /// <summary>
        /// Only a toggle that was turned on replaces the remembered entry, so turning one off keeps
        /// the previous choice. Subscribers are notified in both cases.
        /// </summary>
        public void DispatchOnTogglesChangedEvent(IngredientBagGUI currentActiveGUI)
        {
            if (currentActiveGUI.Toggle.isOn)
            {
                ingredientBagGUI = currentActiveGUI;
            }

            if (OnTogglesChangedEvent != null)
            {
                OnTogglesChangedEvent();
            }
        }

        /// <summary>
        /// Passes the current interactive flag to each entry's own Refresh.
        /// </summary>
        public void Refresh()
        {
            foreach (var pair in Items)
            {
                pair.Value.Refresh(interactive);
            }
        }

        /// <summary>
        /// Re-checks ad availability whenever the window regains focus. The entry stays hidden
        /// while the list is not interactive.
        /// </summary>
        public void OnWindowFocus()
        {
            mysteryBagGUI.gameObject.SetActive(interactive && rewardAdService.Reference.GetIsRewardVideoAvailable(AdReason.MysteryIngredientBag));
        }
    }
}
