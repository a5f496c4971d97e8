using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Bowls
{
	/// <summary>
	/// A bowl that the pieces of a processed product fall into, one piece a visual.
	/// </summary>
	public class IngredientBowl : MonoBehaviour
	{
		[SerializeField]
		private GameObject piecePrefab;

		[SerializeField]
		private Transform contentTransform;

		[SerializeField]
		private float fallHeight = 0.3f;

		[SerializeField]
		private float fallDuration = 0.5f;

		private readonly List<GameObject> pieces = new List<GameObject>();
		private Tween lastFall;

		public int PieceCount { get { return pieces.Count; } }

		public bool IsFalling { get { return lastFall != null && lastFall.IsActive() && !lastFall.IsComplete(); } }

		/// <summary>
		/// Drops the pieces in one after the other.
		/// </summary>
		public void Fill( int pieceCount )
		{
			Transform content = contentTransform != null ? contentTransform : transform;
			for ( int i = 0; i < pieceCount; i++ )
			{
				GameObject piece = SimplePool.Spawn( piecePrefab, content );
				piece.transform.localPosition = Vector3.up * fallHeight;
				pieces.Add( piece );
				lastFall = piece.transform.DOLocalMove( Vector3.zero, fallDuration ).SetDelay( fallDuration * 0.25f * i );
			}
		}

		public void Clear()
		{
			for ( int i = 0; i < pieces.Count; i++ )
			{
				SimplePool.Despawn( pieces[i] );
			}
			pieces.Clear();
			lastFall = null;
		}
	}
}
