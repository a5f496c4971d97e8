/*
 * Color choices for GameObject icons and labels: sixteen icons, eight circle colors then eight
 * diamond colors, and eight label colors in the same color order.
 */
using UnityEngine;

namespace UnityEngine
{
    public enum GameObjectIconType
    {
        CircleGray,
        CircleBlue,
        CircleTeal,
        CircleGreen,
        CircleYellow,
        CircleOrange,
        CircleRed,
        CirclePurple,
        /// <summary>
        /// Diamond values start at 8, so subtracting 8 gives the label of the same color:
        /// DiamondRed is 14 and Red is 6, while CircleRed already equals 6.
        /// </summary>
        DiamondGray,
        DiamondBlue,
        DiamondTeal,
        DiamondGreen,
        DiamondYellow,
        DiamondOrange,
        DiamondRed,
        DiamondPurple,
    }

    public enum GameObjectLabelType
    {
        Gray,
        Blue,
        Teal,
        Green,
        Yellow,
        Orange,
        Red,
        Purple,
    }
}
