using DG.Tweening;
using Pelsara.Jalribex.Gameplay;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.Guests {
    /// <summary>
    ///     Select a guest with Wishes that can then be selected (either through POI delegation or other means)
    /// </summary>
    public class DishSelectionGuestOptionGUI : GuestOptionGUI {
        [SerializeField] private Image checkmarkDishWish;

        /// <summary>
        /// Each guest's checkmark starts hidden, including when a reused entry is initialized for a
        /// new guest, so a fulfilled state never carries over.
        /// </summary>
        public override void Initialize(Guest targetItem) {
            base.Initialize(targetItem);
            ToggleDishWishFulfilled(false);
        }

        /// <summary>
        /// Overridden empty so clicking this entry does nothing here.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData) {
            //Nothing
        }

        public void ToggleDishWishFulfilled(bool isOn) {
            checkmarkDishWish.gameObject.SetActive(isOn);
        }
    }
}
