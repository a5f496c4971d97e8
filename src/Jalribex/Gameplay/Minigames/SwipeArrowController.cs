using Pelsara.Jalribex.Gameplay.Minigames.Rolling;
using Pelsara.Jalribex.UI.Touch;
using Pelsara.Pooling;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// Shows one swipe arrow at a time for a set duration and takes the player's swipe: its
	/// angle counts counter-clockwise from up, as the arrow's rotation does (see
	/// SwipeArrowDirectionUtility). An arrow whose time runs out is removed unswiped.
	/// </summary>
	public class SwipeArrowController : MonoBehaviour
	{
		[SerializeField]
		private SwipeArrowGUI swipeArrowPrefab;

		[SerializeField]
		private TouchController touchController;

		/// <summary>
		/// Screen distance a release must be from its press to count as a swipe.
		/// </summary>
		[SerializeField]
		private float minimumSwipeDistance = 50f;

		private Transform arrowParent;
		private SwipeArrowGUI currentSwipeArrow;
		private bool userHasSwiped;
		private float userSwipedAngle;

		public SwipeArrowGUI CurrentSwipeArrow { get { return currentSwipeArrow; } }

		public bool UserHasSwiped { get { return userHasSwiped; } }

		public float UserSwipedAngle { get { return userSwipedAngle; } }

		/// <summary>
		/// Arrows are shown under parent.
		/// </summary>
		public void Initialize( Transform parent )
		{
			arrowParent = parent;
			touchController.OnTouchUpEvent -= OnTouchUp;
			touchController.OnTouchUpEvent += OnTouchUp;
		}

		public void SetTouchEnabled( bool enabled )
		{
			touchController.gameObject.SetActive( enabled );
		}

		public void ShowSwipeArrow( float duration, float angle )
		{
			RemoveSwipeArrow();
			ClearUserHasSwiped();
			currentSwipeArrow = SimplePool.Spawn( swipeArrowPrefab, arrowParent );
			currentSwipeArrow.Show( duration, angle, OnArrowDurationComplete );
		}

		private void OnArrowDurationComplete( SwipeArrowGUI arrow )
		{
			if ( arrow == currentSwipeArrow )
			{
				RemoveSwipeArrow();
			}
		}

		public void RemoveSwipeArrow()
		{
			if ( currentSwipeArrow != null )
			{
				SimplePool.Despawn( currentSwipeArrow );
				currentSwipeArrow = null;
			}
		}

		public bool DoesSwipeAngleMatchSwipeArrow( float degreesErrorMargin )
		{
			return currentSwipeArrow != null && userHasSwiped && currentSwipeArrow.MatchesAngle( userSwipedAngle, degreesErrorMargin );
		}

		public void ClearUserHasSwiped()
		{
			userHasSwiped = false;
		}

		private void OnTouchUp( PointerEventData data )
		{
			Vector2 swipe = data.position - data.pressPosition;
			if ( swipe.magnitude < minimumSwipeDistance )
			{
				return;
			}
			// Up is 0, left 90, down 180 and right 270.
			userSwipedAngle = Mathf.Repeat( Mathf.Atan2( -swipe.x, swipe.y ) * Mathf.Rad2Deg, 360f );
			userHasSwiped = true;
		}
	}
}
