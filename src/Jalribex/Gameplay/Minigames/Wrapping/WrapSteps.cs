/*
 * Holds the ordered swipe directions a wrapped product needs, as set in the inspector. ActionCount
 * is the length of that list, one action per swipe.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Wrapping
{
	public class WrapSteps : MonoBehaviour, IHasActions
	{
		[SerializeField]
		private List<SwipeArrowDirection> swipeDirections;

		public List<SwipeArrowDirection> SwipeDirections
		{
			get
			{
				return swipeDirections;
			}
		}

		public int ActionCount
		{
			get
			{
				return SwipeDirections.Count;
			}
		}
	}
}
