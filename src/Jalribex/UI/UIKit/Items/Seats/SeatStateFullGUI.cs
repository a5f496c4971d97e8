/*
 * Shows a seat that has a guest. It displays the guest's avatar, colours an indicator by
 * happiness, and for non-neutral happiness pops in a bubble with the cuisine icon. Clicking the
 * seat passes it to the guest invite window.
 */
using DG.Tweening;
using Pelsara.Localizations;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.UI.Tablet;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.Seats {
  public class SeatStateFullGUI : SeatStateGUI, IPointerClickHandler {
    [SerializeField]
    private AvatarGUI avatarGUI;
    [SerializeField]
    private GameObject dislikeIcon;
    [SerializeField]
    private Image bubble;
    [SerializeField]
    private Image cuisineIcon;
    [SerializeField]
    private Image happiness;
    [SerializeField]
    private Color[] happinessColor;
    [SerializeField]
    private GuestInviteWindow guestInviteWindow;

    protected override void Activate() {
      // The happiness enum is used as an index into happinessColor, so that array needs an entry
      // for every Happiness value that can occur.
      var seatHappiness = (int) this.seat.GuestHappiness;

      if (seatHappiness != (int) Guest.Happiness.Neutral) {
        this.bubble.gameObject.SetActive(true);
        this.cuisineIcon.sprite = this.seat.GuestCuisineIcon;

        this.bubble.color = this.happinessColor[seatHappiness];
        // The scale is zeroed at once, then after 0.3 s it grows over 0.3 s to x = -1, which
        // mirrors the bubble horizontally, with an overshooting ease.
        this.bubble.transform.DOScale(0.0f, 0.0f);
        this.bubble.transform.DOScale(new Vector3(-1, 1, 1), .3f).SetEase(Ease.OutBack).SetDelay(.3f);
      } else {
        this.bubble.gameObject.SetActive(false);
      }

      this.dislikeIcon.SetActive(seatHappiness == (int) Guest.Happiness.Dislike);
      this.happiness.color = this.happinessColor[seatHappiness];

      this.avatarGUI.Display(this.seat.Guest.AvatarData, true);

      // The base activation runs after the visuals are set up.
      base.Activate();
    }
    public void OnPointerClick(PointerEventData eventData) {
      this.guestInviteWindow.ClickOnGuestFilledSeat(this.seat);
    }
  }
}
