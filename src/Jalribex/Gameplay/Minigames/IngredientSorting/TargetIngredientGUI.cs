using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting
{
	/// <summary>
	/// One slot of the ingredient sorting bar: the picture of the ingredient to find; it is
	/// ticked off when found and can take a new target.
	/// </summary>
	public class TargetIngredientGUI : MonoBehaviour
	{
		[SerializeField]
		private RawImage icon;

		[SerializeField]
		private GameObject foundMark;

		[SerializeField]
		private float swapDuration = 0.15f;

		private RectTransform rectTransform;
		private Product product;
		private bool isUsed;

		public RectTransform RectTransform
		{
			get
			{
				if ( rectTransform == null )
				{
					rectTransform = (RectTransform)transform;
				}
				return rectTransform;
			}
		}

		public Product Product { get { return product; } }

		/// <summary>
		/// True once the slot was given to a target by the bar.
		/// </summary>
		public bool IsUsed { get { return isUsed; } }

		public void Use()
		{
			isUsed = true;
		}

		public void Reset()
		{
			product = null;
			isUsed = false;
			SetFound( false );
			if ( icon != null )
			{
				icon.texture = null;
			}
		}

		public Tweener Show( bool animated, float delay )
		{
			gameObject.SetActive( true );
			Tweener tween = transform.DOScale( 1f, UiKitConfiguration.Instance.ScaleInTime ).SetDelay( delay ).SetEase( Ease.OutBack );
			if ( !animated )
			{
				tween.Complete();
			}
			return tween;
		}

		public Tweener Hide( bool animated = true, float delay = 0f )
		{
			Tweener tween = transform.DOScale( 0f, UiKitConfiguration.Instance.ScaleOutTime ).SetDelay( delay );
			if ( !animated )
			{
				tween.Complete();
			}
			return tween;
		}

		/// <summary>
		/// Swaps the slot to the next ingredient to find.
		/// </summary>
		public Routine NewTarget( Product product )
		{
			return Routine.Start( NewTargetEnumerator( product ), this );
		}

		private IEnumerator NewTargetEnumerator( Product newProduct )
		{
			yield return transform.DOScale( 0f, swapDuration ).WaitForCompletionEnumerator();
			product = newProduct;
			SetFound( false );
			if ( icon != null && newProduct != null && newProduct.GUITexture != null )
			{
				icon.texture = newProduct.GUITexture.Texture;
			}
			yield return transform.DOScale( 1f, swapDuration ).WaitForCompletionEnumerator();
		}

		/// <summary>
		/// Ticks the ingredient off.
		/// </summary>
		public Routine IngredientFound()
		{
			return Routine.Start( IngredientFoundEnumerator(), this );
		}

		private IEnumerator IngredientFoundEnumerator()
		{
			SetFound( true );
			yield return transform.DOPunchScale( Vector3.one * 0.2f, swapDuration * 2f ).WaitForCompletionEnumerator();
		}

		private void SetFound( bool found )
		{
			if ( foundMark != null )
			{
				foundMark.SetActive( found );
			}
		}
	}
}
