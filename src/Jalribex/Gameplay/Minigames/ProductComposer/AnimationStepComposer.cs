/*
 * Step that rewinds and plays an Animation and finishes when it stops playing; its duration is the
 * clip length.
 */
using System.Collections;
using Pelsara.Framework;
using Pelsara.Framework.Routines;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	public class AnimationStepComposer : StepComposer
	{
		[SerializeField]
		protected Animation	animation;

		protected override IEnumerator ExecuteStepEnumerator()
		{
			animation.Rewind();
			animation.Play();

			while(animation.isPlaying)
			{
				yield return null;
			}
		}

		public override bool IsValid()
		{
			return animation != null;
		}

		protected override float GetDuration()
		{
			return animation.clip.length;
		}

		/// <summary>
		/// A looping clip would never stop playing, so the step would never end; any wrap mode
		/// other than Once or Default logs an error.
		/// </summary>
		protected virtual void OnValidate()
		{
			if (animation.wrapMode == WrapMode.Once || animation.wrapMode == WrapMode.Default)
				return;

			GameObject	gameObject = base.gameObject;

			// Outside a valid scene, as when editing a prefab asset, the error is attached to the
			// root object so it points at the whole prefab.
			if (!gameObject.scene.IsValid())
			{
				while (gameObject.transform.parent != null)
				{
					gameObject = gameObject.transform.parent.gameObject;
				}
			}
			Debug.LogError("AnimationStepComposer uses an animation that is infinite", gameObject);
		}
	}
}
