/*
 * Turns a swipe arrow direction into a rotation in degrees, starting at 0 for Up and rising by 45
 * for each step counterclockwise, so Left is 90 and Right is 270.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames
{
    public static class SwipeArrowDirectionUtility
    {
        public static int GetAngleFromSwipeDirection(this SwipeArrowDirection swipeArrowDirection)
        {
            switch (swipeArrowDirection)
            {
                case SwipeArrowDirection.Up: return 0;
                case SwipeArrowDirection.UpRight: return 315;
                case SwipeArrowDirection.Right: return 270;
                case SwipeArrowDirection.DownRight: return 225;
                case SwipeArrowDirection.Down: return 180;
                case SwipeArrowDirection.DownLeft: return 135;
                case SwipeArrowDirection.Left: return 90;
                case SwipeArrowDirection.UpLeft: return 45;
                // Any unlisted value gets the same angle as Up.
                default: return 0;
            }
        }
    }
}
