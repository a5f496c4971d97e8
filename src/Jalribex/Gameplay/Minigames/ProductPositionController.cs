using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// Lines up the products waiting in a minigame's pile: each next product takes the place of
	/// the one before, and what is left goes back onto the pile at the end.
	/// </summary>
	public class ProductPositionController : MonoBehaviour
	{
		[SerializeField]
		private Transform pileLocation;

		/// <summary>
		/// The distance between two waiting products, the first at the pile itself.
		/// </summary>
		[SerializeField]
		private Vector3 queueOffset = new Vector3( 0f, 0f, 0.15f );

		private readonly List<GameObject> waiting = new List<GameObject>();
		private float moveDuration;

		public Transform PileLocation { get { return pileLocation; } }

		public void Initialize( IList<GameObject> products, float moveDuration )
		{
			this.moveDuration = moveDuration;
			waiting.Clear();
			waiting.AddRange( products );
			for ( int i = 0; i < waiting.Count; i++ )
			{
				waiting[i].transform.localPosition = queueOffset * i;
			}
		}

		/// <summary>
		/// The first product has been taken; the others move up one place.
		/// </summary>
		public void MoveNext()
		{
			if ( waiting.Count == 0 )
			{
				return;
			}
			waiting.RemoveAt( 0 );
			for ( int i = 0; i < waiting.Count; i++ )
			{
				waiting[i].transform.DOLocalMove( queueOffset * i, moveDuration );
			}
		}

		public void MoveRemainingProductsToPile()
		{
			for ( int i = 0; i < waiting.Count; i++ )
			{
				waiting[i].transform.DOLocalMove( Vector3.zero, moveDuration );
			}
		}

		public void Reset()
		{
			waiting.Clear();
		}
	}
}
