using DG.Tweening;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Touch
{
	/// <summary>
	/// The ring shown where the player tapped: a template whose copies grow once from the tap
	/// point and go back to the pool.
	/// </summary>
	public class FingerTapTween : MonoBehaviour
	{
		[SerializeField]
		private float duration = 0.4f;

		[SerializeField]
		private float startScale = 0.5f;

		[SerializeField]
		private float endScale = 1.5f;

		private bool isInstance;

		/// <summary>
		/// A pooled copy of this template under parent; it plays when activated.
		/// </summary>
		public FingerTapTween GetInstance( Transform parent )
		{
			FingerTapTween instance = SimplePool.Spawn( this, parent );
			instance.isInstance = true;
			return instance;
		}

		private void OnEnable()
		{
			if ( !isInstance )
			{
				return;
			}
			transform.DOKill();
			transform.localScale = Vector3.one * startScale;
			transform.DOScale( endScale, duration ).OnComplete( () => SimplePool.Despawn( this ) );
		}
	}
}
