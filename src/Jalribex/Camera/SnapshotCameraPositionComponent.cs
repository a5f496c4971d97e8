/*
 * Camera position that also uses a SnapshotObjectPivot on its parent GameObject, finding or adding
 * it on first use and forwarding object add and remove calls to it. It also exposes a composition
 * type set in the Inspector.
 */
using UnityEngine;
using Pelsara.Jalribex.Snapshots;

namespace Pelsara.Jalribex.Camera
{
	public class SnapshotCameraPositionComponent : CameraPositionComponent
	{
		[SerializeField]
		private SnapshotCompositionType composition;
		public SnapshotCompositionType Composition {get {return composition;}}

		private SnapshotObjectPivot objectPivot;
		public SnapshotObjectPivot ObjectPivot
		{
			get
			{
				if(objectPivot == null)
				{
					// Needs a parent transform; the found or created pivot is cached, so later
					// calls skip the lookup.
					objectPivot = transform.parent.GetComponent<SnapshotObjectPivot>();
					
					if(objectPivot == null) objectPivot = transform.parent.gameObject.AddComponent<SnapshotObjectPivot>();
				}
				
				return this.objectPivot;
			}
		}

		public void AddObject(GameObject gameObject)
		{
			this.ObjectPivot.AddObject(gameObject);
		}

		public void RemoveObject(GameObject gameObject)
		{
			this.ObjectPivot.RemoveObject(gameObject);
		}
	}
}
