/*
 * Mutable copy of a camera position, read from another ICameraPosition at construction, so later
 * changes to the source do not affect it. Two of the constructors replace the copied rotation with
 * one that aims from the copied position at a given point or transform.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Camera
{
	public class CameraPosition : ICameraPosition
	{
		private FixateFieldOfViewMode fixateFieldOfViewMode;
		private float fieldOfView;
		private Vector3 position;
		private Quaternion rotation;

		public CameraPosition(ICameraPosition basedOn)
		{
			this.fixateFieldOfViewMode = basedOn.FixateFieldOfViewMode;
			this.position = basedOn.Position;
			this.rotation = basedOn.Rotation;
			this.fieldOfView = basedOn.FieldOfView;
		}
		public CameraPosition(ICameraPosition basedOn, Vector3 focusOn)
		{
			this.fixateFieldOfViewMode = basedOn.FixateFieldOfViewMode;
			this.position = basedOn.Position;
			// Aims from the copied position toward focusOn with world up as the up axis; the
			// source's rotation is not used.
			this.rotation = Quaternion.LookRotation(focusOn - this.position);
			this.fieldOfView = basedOn.FieldOfView;
		}
		public CameraPosition(ICameraPosition basedOn, Transform focusOn)
		{
			this.fixateFieldOfViewMode = basedOn.FixateFieldOfViewMode;
			this.position = basedOn.Position;
			// Reads focusOn.position once; the rotation does not follow later moves of the
			// transform.
			this.rotation = Quaternion.LookRotation(focusOn.position - this.position);
			this.fieldOfView = basedOn.FieldOfView;
		}
		
		public FixateFieldOfViewMode FixateFieldOfViewMode { get {return this.fixateFieldOfViewMode;} set {this.fixateFieldOfViewMode = value;} }
		public float FieldOfView { get {return this.fieldOfView;} set {this.fieldOfView = value;} }
		public Vector3 Position { get { return this.position;} set { this.position = value; } }
		public Quaternion Rotation { get { return this.rotation; } set { this.rotation = value; } }
	}
}
