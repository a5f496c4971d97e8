/*
 * Step that spawns an animation prefab under itself when activated, plays it as the step, and
 * despawns it when the product completes. The step's duration is the prefab's clip length, so it
 * is only known after activation.
 */
using System.Collections;
using Pelsara.Framework;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	public class AnimationPrefabStep : StepComposer, IOnStepActivated, IOnProductComplete
	{
		[SerializeField]
		private GameObject animationPrefab;

		private GameObject animationPrefabInstance;
		private Animation animation;

		protected override float GetDuration()
		{
			return animation.clip.length;
		}

		public override bool IsValid()
		{
			return animationPrefab != null;
		}

        /// <summary>
        /// Spawns the instance, resets its local transform, forwards the activation to the
        /// instance's own handlers, then caches its Animation for GetDuration and
        /// ExecuteStepEnumerator.
        /// </summary>
        public void OnStepActivated(ProductCompositionController controller)
        {
			if (animationPrefab == null)
			{
				Debug.LogError("animationPrefab is null", this);
				return;
			}

			animationPrefabInstance = SimplePool.Spawn(animationPrefab, transform);
			animationPrefabInstance.transform.ResetLocal();
			DispatchOnStepActivatedToInstance();
			animation = animationPrefabInstance.GetComponent<Animation>();
		}

		private void DispatchOnStepActivatedToInstance()
		{
			// Includes inactive children, so handlers on disabled objects are also activated.
			var interfaces = animationPrefabInstance.GetComponentsInChildren<IOnStepActivated>(true);

			foreach (var i in interfaces)
			{
				i.OnStepActivated(ProductCompositionController);
			}
		}

		protected override IEnumerator ExecuteStepEnumerator()
		{
			if (animationPrefab == null)
			{
				yield return null;
			}

			animation.Rewind();
			animation.Play();

			// Also stops if the animation reference is cleared by OnProductComplete while the step
			// is running.
			while (animation != null && animation.isPlaying)
			{
				yield return null;
			}
		}

		public void OnProductComplete(ProductCompositionController controller)
		{
			if (animationPrefabInstance != null)
			{
				SimplePool.Despawn(animationPrefabInstance);
				animationPrefabInstance = null;
				animation = null;
			}
		}
	}
}
