/*
 * Shows one dinner party guest as a list entry: Initialize keeps the guest and fills in the name,
 * the avatar and the level, so level 7 reads "lvl. 7". Clicks and OnShow do nothing here;
 * subclasses override Initialize and OnPointerClick to add behaviour.
 */
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.Guests {
    /// <summary>
    /// A guest in a list: the avatar, the name and the guest's level.
    /// </summary>
    public class GuestOptionGUI : MonoBehaviour, IItemGUI<Guest>, IPointerClickHandler {
        [SerializeField] private AvatarGUI avatarGUI;
        [SerializeField] private Text nameText;
        [SerializeField] private Text levelText;

        private Guest guest;

        public Guest Guest {
            get { return guest; }
        }

        public virtual void Initialize(Guest targetItem) {
            guest = targetItem;
            nameText.text = guest.Name;
            levelText.text = string.Format("lvl. {0}", guest.Level);
            avatarGUI.Display(guest.AvatarData, false);
        }

        public void OnShow() {
        }

        public virtual void OnPointerClick(PointerEventData eventData) {
        }
    }
}
