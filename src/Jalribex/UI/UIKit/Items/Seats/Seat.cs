/*
 * Models one dinner-party table seat. It holds the seated guest, that guest's happiness and
 * cuisine icon, and locked and owned flags. CurrentState turns these into one of four states.
 */
using Pelsara.Jalribex.Gameplay.DinnerParty;
using UnityEngine;
using UnityEngine.Assertions;

namespace Pelsara.Jalribex.UI.UIKit.Items.Seats {
  public class Seat {
    public enum State {
      Empty,
      Full,
      Purchasable,
      Locked
    }

    private Guest guest;
    private Guest.Happiness guestHappiness;
    private Sprite guestCuisineIcon;

    private bool locked;
    private bool owned;

    #region Properties
    public Guest Guest => this.guest;
    public Guest.Happiness GuestHappiness => this.guestHappiness;
    public Sprite GuestCuisineIcon => this.guestCuisineIcon;

    /// <summary>
    /// The checks run in priority order: locked, then not owned, then no guest. A locked seat with
    /// a guest therefore reports Locked, and an owned seat with no guest reports Empty.
    /// </summary>
    public State CurrentState {
      get {
        if (this.locked) {
          return State.Locked;
        }

        if (this.owned == false) {
          return State.Purchasable;
        }

        if (this.guest == null) {
          return State.Empty;
        }

        return State.Full;
      }
    }
    #endregion

    public void SetGuest(Guest targetGuest) {
      this.guest = targetGuest;
    }

    public void SetLocked(bool isLocked) {
      this.locked = isLocked;
    }

    public void SetOwned(bool isOwned) {
      this.owned = isOwned;
    }

    /// <summary>
    /// Passing no icon clears any earlier one, because the field is always overwritten.
    /// </summary>
    public void SetGuestHappiness(Guest.Happiness happiness, Sprite cuisineIcon = null) {
      this.guestHappiness = happiness;
      this.guestCuisineIcon = cuisineIcon;
    }

    /// <summary>
    /// Only the guest is removed. The happiness, icon and lock or ownership flags keep their values
    /// until they are set again.
    /// </summary>
    public void Clear() {
      this.guest = null;
    }
  }
}
