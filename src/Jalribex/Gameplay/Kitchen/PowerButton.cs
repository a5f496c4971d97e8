/*
 * A clickable button that raises OnClickEvent on pointer clicks and fires Animator triggers by
 * name. Awake disables the collider, so the button ignores clicks until AcceptInput is set true.
 */
using System;
using Pelsara.Jalribex.General;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.Gameplay.Kitchen
{
	[RequireComponent(typeof(Collider))]
	[RequireComponent(typeof(Animator))]
	public class PowerButton : MonoBehaviour, IPointerClickHandler
	{
		private Animator animator;
		private Collider collider;

		public event Action OnClickEvent;

		private void Awake()
		{
			animator = GetComponent<Animator>();
			collider = GetComponent<Collider>();
			collider.enabled = false;
		}

		/// <summary>
		/// Input is gated through the collider: while it is disabled, pointer raycasts no longer
		/// reach this object.
		/// </summary>
		public bool AcceptInput
        {
			get
            {
				return collider.enabled;
            }

			set
            {
				collider.enabled = value;
            }
        }

		public void OnPointerClick(PointerEventData eventData)
		{
			if (OnClickEvent != null)
			{
				OnClickEvent();
			}
		}

		public void SetTrigger(PowerButtonTrigger trigger)
		{
			// Before the Animator is initialized, the trigger is deferred through
			// OnInitialisation, so triggers set early are not lost.
			if (!animator.isInitialized)
			{
				animator.OnInitialisation(() =>
				{
					// The enum value's name must match a trigger parameter in the Animator.
					animator.SetTrigger(trigger.ToString());
				});
			}
			else
			{
				animator.SetTrigger(trigger.ToString());
			}
		}
	}
}
