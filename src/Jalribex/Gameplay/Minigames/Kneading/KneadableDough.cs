using DG.Tweening;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Kneading
{
	/// <summary>
	/// The dough of the kneading minigame: it places the knead targets on its surface, at most
	/// a few at once, and bounces back into shape when kneaded.
	/// </summary>
	public class KneadableDough : MonoBehaviour
	{
		[SerializeField]
		private GameObject kneadTargetPrefab;

		/// <summary>
		/// Targets are placed within this distance of the dough's centre, on its top.
		/// </summary>
		[SerializeField]
		private float targetRadius = 0.1f;

		[SerializeField]
		private float targetHeight = 0.05f;

		[SerializeField]
		private int maximumTargets = 3;

		private readonly System.Collections.Generic.List<KneadTargetBase> targets = new System.Collections.Generic.List<KneadTargetBase>();
		private Vector3 originalScale = Vector3.one;
		private bool hasOriginalScale;

		public GameObject KneadTargetPrefab
		{
			get { return kneadTargetPrefab; }
			set { kneadTargetPrefab = value; }
		}

		/// <summary>
		/// A target at a random spot of the dough; null while the most targets are showing.
		/// </summary>
		public KneadTargetBase CreateKneadTarget()
		{
			targets.RemoveAll( target => target == null || !target.IsShowing );
			if ( targets.Count >= maximumTargets )
			{
				return null;
			}

			KneadTargetBase target = SimplePool.Spawn( kneadTargetPrefab, transform ).GetComponent<KneadTargetBase>();
			Vector2 spot = Random.insideUnitCircle * targetRadius;
			target.transform.localPosition = new Vector3( spot.x, targetHeight, spot.y );
			targets.Add( target );
			return target;
		}

		/// <summary>
		/// Squashes the dough to startScale (relative to its shape) and lets it bounce back.
		/// </summary>
		public void BounceFromScale( Vector3 startScale, float duration )
		{
			if ( !hasOriginalScale )
			{
				originalScale = transform.localScale;
				hasOriginalScale = true;
			}
			transform.DOKill();
			transform.localScale = Vector3.Scale( originalScale, startScale );
			transform.DOScale( originalScale, duration ).SetEase( Ease.OutBounce );
		}
	}
}
