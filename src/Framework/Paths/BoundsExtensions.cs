using UnityEngine;

namespace Pelsara.Framework.Paths
{
	/// <summary>
	/// Bounds in a transform's own space and carried over into world space.
	/// </summary>
	public static class BoundsExtensions
	{
		/// <summary>
		/// The collider's shape as bounds in its transform's local space.
		/// </summary>
		public static Bounds GetLocalBounds( this Collider collider )
		{
			var box = collider as BoxCollider;
			if( box != null )
			{
				return new Bounds( box.center, box.size );
			}

			var sphere = collider as SphereCollider;
			if( sphere != null )
			{
				return new Bounds( sphere.center, Vector3.one * sphere.radius * 2f );
			}

			var mesh = collider as MeshCollider;
			if( mesh != null && mesh.sharedMesh != null )
			{
				return mesh.sharedMesh.bounds;
			}

			return new Bounds( Vector3.zero, Vector3.zero );
		}

		/// <summary>
		/// The world-space bounds that hold the local bounds' eight corners once transformed.
		/// </summary>
		public static Bounds TransformBounds( this Transform transform, Bounds localBounds )
		{
			var min = localBounds.min;
			var max = localBounds.max;
			var world = new Bounds( transform.TransformPoint( min ), Vector3.zero );
			for( int i = 1; i < 8; i++ )
			{
				var corner = new Vector3( ( i & 1 ) != 0 ? max.x : min.x, ( i & 2 ) != 0 ? max.y : min.y, ( i & 4 ) != 0 ? max.z : min.z );
				world.Encapsulate( transform.TransformPoint( corner ) );
			}
			return world;
		}
	}
}
