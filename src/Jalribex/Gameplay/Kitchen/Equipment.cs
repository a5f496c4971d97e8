/*
 * Base for kitchen equipment that reports its location. It keeps an animator and the EquipmentSlot
 * components on the same object. Slots are gathered once on first access and cached. Helpers then
 * scan them in order to find a free (TurnedOff) slot, a free-or-reserved slot, or to release
 * reservations. EquipmentIDs is the asset listing equipment identifiers.
 */
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Kitchen
{
	public abstract class Equipment : LocationReporter<Equipment>
	{
		[SerializeField]
		protected Animator animator;

		public Animator EquipmentAnimator
		{
			get { return animator; }
			set { animator = value; }
		}

		protected override Equipment Component => this;

		private IList<EquipmentSlot> cachedEquipmentSlots;

		public IList<EquipmentSlot> EquipmentSlots
		{
			get
			{
				// Filled on first access only. Slots added afterwards are not seen, and subclasses
				// may override GetEquipmentSlots to supply their own.
				if(cachedEquipmentSlots == null)
				{
					cachedEquipmentSlots = GetEquipmentSlots();
				}
				return cachedEquipmentSlots;
			}
		}

		protected virtual IList<EquipmentSlot> GetEquipmentSlots()
		{
			return GetComponents<EquipmentSlot>();
		}

		/// <summary>
		/// The first slot; it throws when the equipment has none.
		/// </summary>
		public EquipmentSlot EquipmentSlot => EquipmentSlots[0];

		public void ClearReservations()
		{
			for(int i = 0; i < EquipmentSlots.Count; i++)
			{
				EquipmentSlot equipmentSlot = EquipmentSlots[i];
				// Only reserved slots are released; running slots keep their state.
				if(equipmentSlot.State == EquipmentState.Reserved)
				{
					equipmentSlot.ClearReservation();
				}
			}
		}

		public bool CanReserveEquipment()
		{
			return GetFreeEquipmentSlot() != null;
		}

		public EquipmentSlot GetFreeEquipmentSlot()
		{
			for(int i = 0; i < EquipmentSlots.Count; i++)
			{
				EquipmentSlot equipmentSlot = EquipmentSlots[i];
				// Free means TurnedOff, and the first match in component order is returned.
				if(equipmentSlot.State == EquipmentState.TurnedOff)
				{
					return equipmentSlot;
				}
			}
			return null;
		}

		public EquipmentSlot GetFreeOrReservedEquipmentSlot()
		{
			for(int i = 0; i < EquipmentSlots.Count; i++)
			{
				EquipmentSlot equipmentSlot = EquipmentSlots[i];
				if(equipmentSlot.State == EquipmentState.TurnedOff || equipmentSlot.State == EquipmentState.Reserved)
				{
					return equipmentSlot;
				}
			}
			return null;
		}
	}

	[CreateAssetMenu(fileName = "EquipmentIDs", menuName = "LocationIDs/EquipmentIDs", order = 0)]
	public class EquipmentIDs : Enum<EquipmentID>
	{
	}
}
