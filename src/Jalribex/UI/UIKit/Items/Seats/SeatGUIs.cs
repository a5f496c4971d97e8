/*
 * Builds and manages the table's seat tiles, with at most six seats. Populate builds the seats
 * from the local player's lock data: owned seats first, then at most one purchasable seat, then
 * locked seats. The guest methods and the query properties all work on the seats' CurrentState.
 */
using System.Linq;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.UI.UIKit.Items.Seats {
  public class SeatGUIs : AnimatedItemDictionaryGUI<Seat, SeatGUI> {
    private const int MAXSEATS = 6;

    #region Properties
    public bool HasAvailableSeats {
      get {
        foreach (var keyValue in this.Items) {
          if (keyValue.Key.CurrentState == Seat.State.Empty) {
            return true;
          }
        }

        return false;
      }
    }

    public bool HasAnyGuest {
      get {
        foreach (var keyValue in this.Items) {
          if (keyValue.Key.CurrentState == Seat.State.Full) {
            return true;
          }
        }

        return false;
      }
    }

    public int InvitedGuestsCount {
      get {
        var guestCount = 0;

        foreach (var keyValue in this.Items) {
          if (keyValue.Key.CurrentState == Seat.State.Full) {
            guestCount++;
          }
        }

        return guestCount;
      }
    }
    #endregion

    public void Populate() {
      Clear();

      var seatList = new System.Collections.Generic.List<Seat>();

      // Owned seats are capped at MAXSEATS, so owning more than six still shows six.
      var ownedSeats = Mathf.Min(MAXSEATS, LocalPlayer.Instance.Locks.TableSeatsOwnedCount);
      for (var i = 0; i < ownedSeats; i++) {
        var seat = new Seat();
        seat.SetOwned(true);
        seatList.Add(seat);
      }

      // Once six seats are owned, no purchasable or locked seats are added.
      if (ownedSeats < MAXSEATS) {
        if (LocalPlayer.Instance.Locks.TableSeatsPurchasableCount > 0) {
          var seat = new Seat();
          seat.SetOwned(false);
          seatList.Add(seat);
        }

        // Fills up to the smaller of six and the player's maximum. For example, with 3 owned,
        // purchasable available and a maximum of 8, the list holds 4 seats and min(6, 8) - 4 = 2
        // locked seats are added, giving 6. A negative result adds nothing.
        var lockedSeats = Mathf.Min(MAXSEATS, LocalPlayer.Instance.Locks.MaxTableSeatsCount) - seatList.Count;
        for (var i = 0; i < lockedSeats; i++) {
          var seat = new Seat();
          seat.SetLocked(true);
          seatList.Add(seat);
        }
      }
      
      PopulateInstantly(seatList);
    }

    public void AddGuest(Guest targetGuest) {
      // Takes the first Empty seat in dictionary order. If none is Empty, the default pair has a
      // null key, so callers need HasAvailableSeats to be true first.
      var freeSeat = Items.FirstOrDefault(pair => pair.Key.CurrentState == Seat.State.Empty).Key;

      freeSeat.SetGuest(targetGuest);
      Items[freeSeat].UpdateStatus();
    }

    public void RemoveGuest(Seat seat) {
      seat.Clear();
      Items[seat].UpdateStatus();
    }

    public void RemoveGuest(Guest targetGuest) {
      foreach (var pairs in Items) {
        // object.Equals also accepts a null guest, and then the first seat with no guest matches.
        if (object.Equals(pairs.Key.Guest, targetGuest)) {
          RemoveGuest(pairs.Key);
          pairs.Value.UpdateStatus();
          break;
        }
      }
    }

    public bool IsInvited(Guest targetGuest) {
      // With a null argument, this returns true whenever any seat, locked or purchasable included,
      // has no guest.
      var invitedSeat = Items.Keys.FirstOrDefault(seat => object.Equals(seat.Guest, targetGuest));
      return invitedSeat != null;
    }
  }
}
