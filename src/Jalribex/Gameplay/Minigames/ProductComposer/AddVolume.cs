/*
 * Adds a liquid or particle volume to the composed product a set delay after its step starts
 * playing.
 */
using DG.Tweening;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Routines;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	public class AddVolume : MonoBehaviour, IOnStepPlay
	{
		/// <summary>
		/// Shown only for particles; liquids hide this value in the inspector.
		/// </summary>
		[SerializeField,HideIf("isLiquid", true)]
		private float startfillFraction = 0f;
		[SerializeField,Tooltip("If not liquid, it's particles")]
		private bool isLiquid = true;
		[SerializeField,HideIf("isLiquid", false),Tooltip("The end color of the liquid after this has been added")]
		private Color liquidEndColor = Color.white;
		[SerializeField,HideIf("isLiquid", false),Tooltip("Same as liquidEndColor but for a blend color")]
		private Color liquidEndBlendColor = Color.white;
		[SerializeField]
		private float fillDelay = 1.2f;
		[SerializeField]
		private float endFillFraction = 0.5f;
		[SerializeField]
		private float smoothness = 0f;
		[SerializeField]
		private float duration = 2f;
		[SerializeField]
		private Ease ease = Ease.OutCubic;

		private ProductCompositionController controller;

		public void OnStepPlay(ProductCompositionController controller)
		{
			// Kept in a field because the delayed callback takes no arguments.
			this.controller = controller;
			Routine.WaitForSeconds(fillDelay, AddFill);
		}

		/// <summary>
		/// Builds the volume from the inspector values at the moment the delay ends.
		/// </summary>
		private void AddFill()
		{
			Volume volume = new Volume(isLiquid, liquidEndColor, liquidEndBlendColor, startfillFraction, endFillFraction, duration, ease, smoothness);
			controller.AddVolume(volume);
		}
	}
}
