/*
 * Widens pooled dough in two tweened steps each time it is rolled. It also restores the spawn-time
 * scale when the dough goes back to the pool, so a reused dough starts unrolled.
 */
using UnityEngine;
using DG.Tweening;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Products;

namespace Pelsara.Jalribex.Gameplay.Minigames.Rolling
{
		public class RollableDough : MonoBehaviour, IOnSpawn, IOnDespawn
		{
				private Vector3 defaultScale;
				private Vector3 targetScale;

				public void Flatten(Vector2 scale, float delay)
				{
						Vector3 sourceScale = transform.localScale;
						// Grows only X and Z, by scale.x and scale.y. For example, (1,1,1) with
						// (0.1, 0.1) goes to (1.1, 1, 1.1) by way of (1.05, 1, 1.05). The target
						// is based on the current scale, so a call made while an earlier tween
						// runs starts from the partly scaled value.
						this.targetScale = sourceScale + new Vector3(scale.x, 0, scale.y);

						Vector3 halfWayScale = (this.targetScale + sourceScale) * 0.5f;

						
						// First flatten the dough a little
						transform
								.DOScale(halfWayScale, 0.25f)
								.SetDelay(delay)
								.OnComplete(FirstFlattenComplete);
				}

				private void FirstFlattenComplete()
				{
						// Then go smoothly to the target
						transform
								.DOScale(targetScale, 0.25f)
								.SetDelay(0.3f);
				}

				#region IOnSpawn, IOnDespawn

				public void OnSpawn()
				{
						defaultScale = transform.localScale;
				}

				public void OnDespawn()
				{
						transform.localScale = defaultScale;
				}

				#endregion
		}
}
