/*
 * Tracks one equipment slot through the cycle TurnedOff, Reserved, WaitingForTurnOn, TurnedOn,
 * WaitingForTurnOff and back to TurnedOff. SetState plays device sounds and sends the matching
 * trigger to the power button. Clicks advance the two waiting states, and a persistent turn-off
 * timer moves a running slot to WaitingForTurnOff when it completes. WaitForTurnOn and
 * WaitForTurnOff are coroutines that show a chalk hint and accept button input until the state
 * reaches its target.
 */
using System;
using System.Collections;
using Pelsara.Pooling;
using Pelsara.Jalribex.Audio;
using Pelsara.Localizations;
using Pelsara.Jalribex.Chalk;
using Pelsara.Jalribex.Timers;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Kitchen
{
	public class EquipmentSlot : MonoBehaviour
	{
		[SerializeField]
		private PowerButton powerButton;

		private PersistentTimer turnOffTimer;
		private EquipmentState state;

		public PowerButton EquipmentPowerButton
		{
			get { return powerButton; }
			set { powerButton = value; }
		}

		public EquipmentState State => state;

		public void Reserve()
		{
			SetState(EquipmentState.Reserved);
		}

		public void SetPowerButtonCallback()
		{
			if(powerButton != null)
			{
				powerButton.OnClickEvent += OnPowerButtonClick;
			}
		}

		protected virtual void Awake()
		{
			SetPowerButtonCallback();
		}

		private void OnEnable()
		{
			if(state == EquipmentState.TurnedOff)
			{
				return;
			}

			// Resets to TurnedOff and steps up one state at a time, so every trigger is sent
			// again. For example, a saved TurnedOn replays Reserved, WaitingForTurnOn and
			// TurnedOn. This relies on EquipmentState values being declared in cycle order.
			EquipmentState wantedState = state;
			state = EquipmentState.TurnedOff;
			while(state != wantedState)
			{
				SetState(state + 1);
			}
		}

		private void SetState(EquipmentState newState)
		{
			// Setting the current state again does nothing, so no sound or trigger repeats.
			if(newState == state)
			{
				return;
			}
			PowerButtonTrigger trigger;
			switch (newState)
			{
				case EquipmentState.TurnedOff:
					// Dropping a reservation is a cancel, without the turn-off sound.
					if(state == EquipmentState.Reserved)
					{
						trigger = PowerButtonTrigger.Cancel;
					}
					else
					{
						AudioController.Play("game_turn_kitchen_device_off");
						trigger = PowerButtonTrigger.Stop;
					}
					break;
				case EquipmentState.Reserved:
					trigger = PowerButtonTrigger.Available;
					break;
				case EquipmentState.WaitingForTurnOn:
					// From Reserved, the button already shows Available, so the state changes
					// without a new trigger.
					if(state == EquipmentState.Reserved)
					{
						state = newState;
						return;
					}
					trigger = PowerButtonTrigger.Available;
					break;
				case EquipmentState.TurnedOn:
					AudioController.Play("game_turn_kitchen_device_on");
					trigger = PowerButtonTrigger.Start;
					break;
				case EquipmentState.WaitingForTurnOff:
					trigger = PowerButtonTrigger.Ready;
					break;
				default:
					throw new ArgumentException("Unknown state: " + newState);
			}
			state = newState;
			if(powerButton != null)
			{
				powerButton.SetTrigger(trigger);
			}
		}

		public void ClearReservation()
		{
			SetState(EquipmentState.TurnedOff);
		}

		public void SetTurnOffTimer(PersistentTimer timer, bool isRestoring = false)
		{
			// On restore, the slot replays the turn-on steps for their sound and trigger before
			// looking at the timer.
			if(isRestoring)
			{
				SetState(EquipmentState.WaitingForTurnOn);
				SetState(EquipmentState.TurnedOn);
			}

			// A timer that already finished moves straight to WaitingForTurnOff without
			// subscribing.
			if(timer.IsFinished)
			{
				SetState(EquipmentState.WaitingForTurnOff);
				return;
			}
			turnOffTimer = timer;
			turnOffTimer.OnCompletedEvent += OnTurnOffTimerCompleted;
		}

		private void OnTurnOffTimerCompleted(PersistentTimer timer)
		{
			// Unsubscribes so the handler runs at most once per timer.
			turnOffTimer.OnCompletedEvent -= OnTurnOffTimerCompleted;
			turnOffTimer = null;
			SetState(EquipmentState.WaitingForTurnOff);
		}

		private void OnPowerButtonClick()
		{
			// Clicks in any other state are ignored.
			switch (state)
			{
				case EquipmentState.WaitingForTurnOn:
					SetState(EquipmentState.TurnedOn);
					break;
				case EquipmentState.WaitingForTurnOff:
					SetState(EquipmentState.TurnedOff);
					break;
			}
		}

		public IEnumerator WaitForTurnOn()
		{
			// Same as SetState's Reserved path: the state changes and no trigger is sent.
			if(state == EquipmentState.Reserved)
			{
				state = EquipmentState.WaitingForTurnOn;
			}
			if(state == EquipmentState.TurnedOff)
			{
				SetState(EquipmentState.WaitingForTurnOn);
			}

			ChalkText text = ChalkSystem.Spawn(LocalizationKeys.MinigameTurnOn.Localized, ChalkSystem.Position.Bottom);
			yield return text.ShowEnumerator();
			yield return WaitForInputState(EquipmentState.TurnedOn);
			yield return text.HideEnumerator();
			SimplePool.Despawn(text);
		}

		public IEnumerator WaitForTurnOff()
		{
			ChalkText text = ChalkSystem.Spawn(LocalizationKeys.MingameTurnOff.Localized, ChalkSystem.Position.Bottom);
			yield return text.ShowEnumerator();
			yield return WaitForInputState(EquipmentState.TurnedOff);
			yield return text.HideEnumerator();
			SimplePool.Despawn(text);
		}

		private IEnumerator WaitForInputState(EquipmentState targetState)
		{
			// Unlike SetState, this needs powerButton to be assigned.
			powerButton.AcceptInput = true;
			while(state != targetState)
			{
				yield return null;
			}
			powerButton.AcceptInput = false;
		}
	}
}
