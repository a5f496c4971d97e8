/*
 * Drives a list of material float properties from 0 to 1 when a composition step plays, and sets
 * them back to 0 when the step resets.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	public class AnimateMaterials : MonoBehaviour, IOnStepReset, IOnStepPlay
	{
		[SerializeField]
		private float blendtime = 1f;
		[SerializeField]
		private float blendDelay = 0.5f;

		[SerializeField]
		private List<MaterialFloatProperty> materialFloatProperties = new List<MaterialFloatProperty>();

		public void OnStepReset(ProductCompositionController controller)
		{
			SetMaterialFloatProperties(0f);
		}

		public void OnStepPlay(ProductCompositionController controller)
		{
			// Tweens every listed property together from 0 to 1 over blendtime, starting after
			// blendDelay.
			DOTween.To(SetMaterialFloatProperties, 0f, 1f, blendtime).SetDelay(blendDelay);
		}

		private void SetMaterialFloatProperties(float value)
		{
			for (int i = 0; i < materialFloatProperties.Count; i++)
			{
				materialFloatProperties[i].SetFloat(value);
			}
		}
	}
}
