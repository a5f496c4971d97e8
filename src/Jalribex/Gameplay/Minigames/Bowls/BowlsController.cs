using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Bowls
{
	/// <summary>
	/// The row of bowls beside a minigame, one for each kind of product it makes; the pieces of
	/// every finished product fall into its bowl.
	/// </summary>
	public class BowlsController : MonoBehaviour
	{
		[SerializeField]
		private float bowlSpacing = 0.3f;

		/// <summary>
		/// Where the bowls come in from and go out to, from their place in the row.
		/// </summary>
		[SerializeField]
		private Vector3 hideOffset = new Vector3( 0f, 0f, -1f );

		[SerializeField]
		private float moveDuration = 0.5f;

		/// <summary>
		/// How long the filled bowls are shown before they leave.
		/// </summary>
		[SerializeField]
		private float focusDuration = 1f;

		private readonly List<IngredientBowl> prefabs = new List<IngredientBowl>();
		private readonly List<IngredientBowl> bowls = new List<IngredientBowl>();

		public int BowlCount { get { return bowls.Count; } }

		/// <summary>
		/// One bowl per prefab: products sharing a bowl prefab share the bowl.
		/// </summary>
		public void AddBowl( IngredientBowl bowlPrefab )
		{
			if ( prefabs.Contains( bowlPrefab ) )
			{
				return;
			}
			prefabs.Add( bowlPrefab );
			bowls.Add( SimplePool.Spawn( bowlPrefab, transform ) );
		}

		/// <summary>
		/// Puts the bowls in a row centred on this transform, hidden until moved in.
		/// </summary>
		public void LayoutBowls()
		{
			for ( int i = 0; i < bowls.Count; i++ )
			{
				bowls[i].transform.localPosition = GetBowlPosition( i ) + hideOffset;
			}
		}

		private Vector3 GetBowlPosition( int index )
		{
			return Vector3.right * ( ( index - ( bowls.Count - 1 ) * 0.5f ) * bowlSpacing );
		}

		public IEnumerator MoveBowlsInAtStartEnumerator()
		{
			yield return MoveBowlsEnumerator( Vector3.zero );
		}

		private IEnumerator MoveBowlsEnumerator( Vector3 offset )
		{
			Tween last = null;
			for ( int i = 0; i < bowls.Count; i++ )
			{
				last = bowls[i].transform.DOLocalMove( GetBowlPosition( i ) + offset, moveDuration );
			}
			if ( last != null )
			{
				yield return last.WaitForCompletionEnumerator();
			}
		}

		public void FillBowl( IngredientBowl bowlPrefab, int pieceCount )
		{
			int index = prefabs.IndexOf( bowlPrefab );
			if ( index < 0 )
			{
				Debug.LogErrorFormat( "No bowl for {0}", bowlPrefab );
				return;
			}
			bowls[index].Fill( pieceCount );
		}

		public IEnumerator WaitForAllFallCompletionEnumerator()
		{
			while ( bowls.Exists( bowl => bowl.IsFalling ) )
			{
				yield return null;
			}
		}

		/// <summary>
		/// Shows the filled bowls a moment, then moves them out.
		/// </summary>
		public IEnumerator FocusAndRemoveBowlsEnumerator()
		{
			yield return new WaitForSeconds( focusDuration );
			yield return MoveBowlsEnumerator( hideOffset );
		}

		public void Clear()
		{
			for ( int i = 0; i < bowls.Count; i++ )
			{
				bowls[i].Clear();
				SimplePool.Despawn( bowls[i] );
			}
			bowls.Clear();
			prefabs.Clear();
		}
	}
}
