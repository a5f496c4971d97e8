/*
 * Adds slide-in and slide-out movement to a TrayBase tray. isInside records where the tray sits,
 * so each slide only plays from the opposite state.
 */
using DG.Tweening;
using Pelsara.Jalribex.Timers;
using Pelsara.Framework.Routines;
using UnityEngine;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using System.Linq;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Products;

namespace Pelsara.Jalribex.Gameplay.Kitchen.Oven
{
	public class OvenTray : TrayBase
	{
		[SerializeField]
		private AudioItemReference moveTrayAudio;

		/// <summary>
		/// Trays start inside. The flag flips when a slide tween is created, not when it completes.
		/// </summary>
		private bool isInside = true;

		public Tween AddDishAnimated(GameObject dishInputObject, GameObject dishOutputObject)
		{
			AddDish(dishInputObject, dishOutputObject);

			// A tray that is inside first slides out, and the dish move plays after that. A tray
			// already out returns only the dish move.
			if (isInside)
			{
				Sequence sequence = DOTween.Sequence();
				sequence.Append(SlideOut());
				sequence.Append(MoveDishOnTray());
				return sequence;
			}
			else
			{
				return MoveDishOnTray();
			}
		}

		public Tween SlideOut()
		{
			if (!isInside)
			{
				// When the tray is already out, no tween is returned and no sound plays.
				return null;
			}
			moveTrayAudio.Play();
			isInside = false;
			// The tray moves to local Z -0.35 over one second, and SlideIn returns it to Z 0.
			return transform.DOLocalMoveZ(-.35f, 1).SetEase(Ease.InOutCubic);
		}

		public Tween SlideIn()
		{
			if (isInside)
			{
				return null;
			}
			moveTrayAudio.Play();
			isInside = true;
			return transform.DOLocalMoveZ(0, 1).SetEase(Ease.InOutCubic);
		}
	}
}
