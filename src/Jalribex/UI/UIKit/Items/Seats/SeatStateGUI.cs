using UnityEngine;

namespace Pelsara.Jalribex.UI.UIKit.Items.Seats
{
	/// <summary>
	/// This allows you to show arbitrary GUI when a Seat is in a certain state.
	/// </summary>
	public class SeatStateGUI : MonoBehaviour
	{

		///////////////////
		// Serialized Fields:

		/// <summary>
		/// When the seat is in this state, we show this GUI.
		/// </summary>
		[SerializeField]
		private Seat.State state;


		///////////////////
		// Fields:

		/// <summary>
		/// The actual Seat being manipulated by this GUI.
		/// </summary>
		protected Seat seat;


		///////////////////
		// Initialization:

		/// <summary>
		/// Initializes a new SeatStateGUI object.
		/// </summary>
		public SeatStateGUI() { }

		/// <summary>
		/// Initializes this object with the specified Seat.
		/// </summary>
		public void Initialize(Seat targetItem)
		{
			seat = targetItem;
			// Applies the seat's current state right away; later changes show only when
			// UpdateState is called again.
			UpdateState();
		}


		///////////////////
		// "Update" Methods:

		/// <summary>
		/// Updates the state of the GUI.
		/// </summary>
		public void UpdateState()
		{
			// Requires Initialize to have set the seat. Only an exact match with the one
			// serialized state shows this GUI; every other state hides it.
			if (seat.CurrentState == state) {
				Activate();
			} else {
				Deactivate();
			}
		}


		///////////////////
		// Activation:

		/// <summary>
		/// Deactivates this GameObject.
		/// </summary>
		protected virtual void Deactivate()
		{
			gameObject.SetActive(false);
		}

		/// <summary>
		/// Activates this GameObject.
		/// </summary>
		protected virtual void Activate()
		{
			gameObject.SetActive(true);
		}

	}
}
