/*
 * A plain ICameraPosition that stores a position, rotation and field of view, and sets all three
 * together through SetPositionRotationFOV.
 */
using Pelsara.Jalribex.Camera;
using UnityEngine;

public class NavigationCamera : ICameraPosition
{
    private float fieldOfView;

    private Vector3 position;

    private Quaternion rotation;


    public float FieldOfView
    {
        get { return this.fieldOfView; }
        set { this.fieldOfView = value; }
    }

    public FixateFieldOfViewMode FixateFieldOfViewMode
    {
        // Always horizontal; assignments are ignored.
        get { return FixateFieldOfViewMode.Horizontal; }
        set { }
    }

    public Vector3 Position
    {
        get { return this.position; }
        set { this.position = value; }
    }

    public Quaternion Rotation
    {
        get { return this.rotation; }
        set { this.rotation = value; }
    }

    public float GetYRotationAngle()
    {
        // Taken from the Euler angles, so the result lies in Unity's 0 to 360 degree range.
        return this.rotation.eulerAngles.y;
    }

    public void SetPositionRotationFOV(Vector3 position, Quaternion rotation, float fov)
    {
        this.position = position;
        this.rotation = rotation;
        this.fieldOfView = fov;
    }
}
