/*
 * Shows one seat by forwarding Initialize and UpdateStatus to each SeatStateGUI child. That list
 * is collected from the children, including inactive ones, when the window initializes, and it
 * replaces the serialized array.
 */
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Pelsara.Framework.UserInterface;

namespace Pelsara.Jalribex.UI.UIKit.Items.Seats {
    public class SeatGUI : MonoBehaviour, IItemGUI<Seat>, IOnWindowInitialized {
        [SerializeField]
        private SeatStateGUI[] states;

        public void Initialize(Seat targetItem) {
            foreach (var state in this.states) {
                state.Initialize(targetItem);
            }
        }

        public void OnShow() { }

        public void UpdateStatus() {
            foreach (var state in this.states) {
                // Every state gets the refresh call and each one decides for itself from the seat
                // whether it applies.
                state.UpdateState();
            }
        }

        #region IOnWindowInitialized
        public void OnWindowInitialized(Window window) {
            states = GetComponentsInChildren<SeatStateGUI>(true);
        }
        #endregion
  }
}
