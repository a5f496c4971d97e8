/*
 * Helpers for swipe directions: a check for whether two directions are opposite, and a random pick
 * among the real directions, with None left out.
 */
using UnityEngine;

namespace Pelsara.Jalribex.UI.Touch
{
    public static class SwipeDirectionExtensions
    {
        public static bool IsOpposite(this SwipeDirection @this, SwipeDirection other)
        {
            switch (@this)
            {
                case SwipeDirection.Left:
                    return other == SwipeDirection.Right;
                case SwipeDirection.Right:
                    return other == SwipeDirection.Left;
                case SwipeDirection.Down:
                    return other == SwipeDirection.Up;
                case SwipeDirection.Up:
                    return other == SwipeDirection.Down;
                default:
                    // Other values, such as None, are logged as errors and are treated as having
                    // no opposite.
                    Debug.LogError("Unknown swipe direction: " + @this);
                    return false;
            }
        }

        public static SwipeDirection GetRandom()
        {
            var values = (SwipeDirection[]) System.Enum.GetValues(typeof(SwipeDirection));
            var directions = new System.Collections.Generic.List<SwipeDirection>(values);
            directions.Remove(SwipeDirection.None);

            // Random.Range's upper bound is exclusive for integers, so every remaining direction
            // is equally likely and the index stays in range.
            return directions[Random.Range(0, directions.Count)];
        }
    }
}
