using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.Gameplay.Minigames.Kneading
{
	/// <summary>
	/// A knead target drawn as a flat marker over the dough, tapped through the EventSystem; its
	/// ring shrinks over the time left.
	/// </summary>
	public class KneadTarget2D : KneadTargetBase, IPointerClickHandler
	{
		[SerializeField]
		private Transform ring;

		public override Vector3 WorldPosition { get { return transform.position; } }

		protected override void OnShow( float duration )
		{
			base.OnShow( duration );
			if ( ring != null )
			{
				ring.DOKill();
				ring.localScale = Vector3.one;
				ring.DOScale( 0f, duration ).SetEase( Ease.Linear );
			}
		}

		public void OnPointerClick( PointerEventData eventData )
		{
			Tap();
		}
	}
}
