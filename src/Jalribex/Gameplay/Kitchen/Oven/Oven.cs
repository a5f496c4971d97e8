/*
 * Drives an oven's door and its trays as DOTween animations. A dish goes onto the first free tray,
 * that tray starts a change routine on the dish's PersistentTimer, and the OvenTimer display is
 * pointed at the same timer. AddDish and RemoveDish leave a tray slid out, so SlideTraysInAndClose
 * is the step that brings every tray back in and then shuts the door. Restoring a saved dish uses
 * the tray's RestoreDish instead of the animated add, and it only restarts the change routine if
 * the timer has not yet passed the change point.
 */
using DG.Tweening;
using System.Linq;
using UnityEngine;
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.Audio;

namespace Pelsara.Jalribex.Gameplay.Kitchen.Oven
{
	public class Oven : Equipment
	{
		[SerializeField]
		private OvenTray[] trays;
		[SerializeField]
		private Transform doorPivot;
		[SerializeField]
		private OvenTimer ovenTimer;

		[SerializeField]
		private AudioItemReference openAudio;
		[SerializeField]
		private AudioItemReference closeAudio;

		public override LocationID LocationID => EquipmentID.Oven;

		/// <summary>
		/// True as soon as any one tray reports IsAvailable, and false for an empty trays array.
		/// </summary>
		public bool IsTrayAvailable {
			get {
				for (int i = 0; i < trays.Length; ++i) {
					if (trays[i].IsAvailable) {
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// True when at least one tray is not available. With mixed trays, both this and
		/// IsTrayAvailable are true at once.
		/// </summary>
		public bool AnyTrayOccupied {
			get {
				for (int i = 0; i < trays.Length; ++i) {
					if (!trays[i].IsAvailable) {
						return true;
					}
				}

				return false;
			}
		}
		public Tween Open()
		{
			openAudio.Play();
			// Vector3.left * 90 gives -90 degrees about local X over one second, and Close rotates
			// back to zero.
			return doorPivot.DOLocalRotate(Vector3.left * 90, 1f).SetEase(Ease.InOutCubic);
		}

		public Tween SlideTraysInAndClose()
		{
			Sequence sequence = DOTween.Sequence();

			for (int i = 0; i < trays.Length; i++)
			{
				// Inserting each slide at time 0 runs all trays in parallel instead of one after
				// another.
				sequence.Insert(0, trays[i].SlideIn());
			}

			// Append starts the door closing only after the longest tray slide, so the door does
			// not shut while a tray is still moving.
			sequence.Append(Close());
			return sequence;
		}

		private Tween Close()
		{
			closeAudio.Play(0.8f);
			return doorPivot.DOLocalRotate(Vector3.zero, 0.7f).SetEase(Ease.InOutCubic);
		}

		public Tween AddDish(GameObject inputDish, GameObject outputDish, PersistentTimer timer)
		{
			// Trays are tried in array order. If none is free, no tray or timer changes and null
			// is returned.
			for (int i = 0; i < trays.Length; i++)
			{
				if (trays[i].IsAvailable)
				{
					Tween tween = trays[i].AddDishAnimated(inputDish, outputDish);
					// 0.75 is the normalized timer point handed to the change routine. RestoreDish
					// uses the same value to decide whether the change already happened.
					trays[i].StartChangeRoutine(timer, .75f);
					ovenTimer.SetTimer(timer);
					return tween;
				}
			}
			return null;
		}

		public void RestoreDish(GameObject inputDish, GameObject outputDish, PersistentTimer timer)
		{
			EquipmentSlot.SetTurnOffTimer(timer, isRestoring: true);
			for (int i = 0; i < trays.Length; i++)
			{
				if (trays[i].IsAvailable)
				{
					// For example, NormalizedTime 0.9 gives timeLeft -0.15, so the dish is
					// restored as already changed and no routine starts. At 0.5, timeLeft is 0.25
					// and the routine is started.
					float timeLeft = .75f - timer.NormalizedTime;
					bool previousTimerFinished = timeLeft < 0;
					trays[i].RestoreDish(inputDish, outputDish, previousTimerFinished);
					if (!previousTimerFinished)
					{
						trays[i].StartChangeRoutine(timer, .75f);
					}
					ovenTimer.SetTimer(timer);
					break;
				}
			}
		}
		

		public Tween RemoveDish(GameObject dish, Transform targetTransform)
		{
			// If no tray holds the dish, the method returns null. Otherwise the tray slides out
			// first and the removal toward targetTransform plays after it.
			OvenTray tray = GetTrayWithDish(dish);
			if (tray != null)
			{
				Sequence sequence = DOTween.Sequence();
				sequence.Append(tray.SlideOut());
				sequence.Append(tray.RemoveDish(targetTransform));
				return sequence;
			}
			return null;
		}

		private OvenTray GetTrayWithDish(GameObject dish)
		{
			for (int i = 0; i < trays.Length; ++i)
			{
				if (trays[i].HasDish(dish))
				{
					return trays[i];
				}
			}

			return null;
		}
	}
}
