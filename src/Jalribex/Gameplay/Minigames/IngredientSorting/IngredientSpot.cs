using System;
using DG.Tweening;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Products;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting
{
	/// <summary>
	/// A place on the kitchen's shelves where one ingredient stands during the sorting minigame; tapped, it tells the
	/// minigame which ingredient the player picked.
	/// </summary>
	public class IngredientSpot : MonoBehaviour, IPointerClickHandler
	{
		[SerializeField]
		private float punchDuration = 0.3f;

		private Product product;
		private GameObject visual;
		private Action<IngredientSpot> onTapped;

		public Product Product { get { return product; } }

		/// <summary>
		/// Puts the ingredient here, with its visual when it has one.
		/// </summary>
		public void Show( Product product, Action<IngredientSpot> onTapped )
		{
			this.product = product;
			this.onTapped = onTapped;
			transform.localScale = Vector3.one;
			if ( product.Prefab != null && product.Prefab.IsValid )
			{
				visual = product.SpawnAt( transform );
			}
			gameObject.SetActive( true );
		}

		public void Clear()
		{
			if ( visual != null )
			{
				SimplePool.Despawn( visual );
				visual = null;
			}
			product = null;
			onTapped = null;
			transform.DOKill();
			gameObject.SetActive( false );
		}

		/// <summary>
		/// Draws the eye: a found ingredient, or the one the help points at.
		/// </summary>
		public Tweener Punch()
		{
			transform.DOKill( true );
			return transform.DOPunchScale( Vector3.one * 0.2f, punchDuration );
		}

		/// <summary>
		/// A wrong pick shrinks back.
		/// </summary>
		public Tweener Refuse()
		{
			transform.DOKill( true );
			return transform.DOPunchScale( Vector3.one * -0.2f, punchDuration );
		}

		public void OnPointerClick( PointerEventData eventData )
		{
			if ( product != null && onTapped != null )
			{
				onTapped( this );
			}
		}
	}
}
