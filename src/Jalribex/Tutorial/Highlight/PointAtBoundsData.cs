/*
 * Describes how a tutorial pointer aims at a Unity Bounds box: the side it points from, whether it
 * anchors at the center or outside, and a float distance.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial.Highlight
{
    public enum PointDirection { Left, Right, Up, Down }
    public enum PointRectAnchor { Center, Outside }
    public struct PointAtBoundsData
    {
        public Bounds bounds;
        public PointDirection direction;
        public PointRectAnchor anchor;
        public float distance;
    }
}
