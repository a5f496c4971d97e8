using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.UI.Tablet;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.UIKit.Items.Guests {
    /// <summary>
    /// A guest the player can invite: a click asks the invite window to seat or unseat the guest,
    /// and the mark shows whether the guest is invited.
    /// </summary>
    public class GuestInviteWindowGuestOptionGUI : GuestOptionGUI {
        [SerializeField] private GameObject invitedMark;

        public bool IsInvited {
            get { return invitedMark.activeSelf; }
        }

        public override void Initialize(Guest targetItem) {
            base.Initialize(targetItem);
            ToggleInvited(false);
        }

        public override void OnPointerClick(PointerEventData eventData) {
            GetComponentInParent<GuestInviteWindow>().ClickOnGuestOption(this);
        }

        public void ToggleInvited(bool isOn) {
            invitedMark.SetActive(isOn);
        }
    }
}
