/*
 * Describes a camera placement: position, rotation, field of view, and whether that field of view
 * is held fixed horizontally or vertically.
 */
using Pelsara.Jalribex.Gameplay.Kitchen;

using UnityEngine;

namespace Pelsara.Jalribex.Camera
{
    public enum FixateFieldOfViewMode
    {
        Horizontal,
        Vertical
    }

    public interface ICameraPosition
    {
        FixateFieldOfViewMode FixateFieldOfViewMode { get; }
        float FieldOfView { get; }
        Vector3 Position { get; }
        Quaternion Rotation { get; }
    }
}
