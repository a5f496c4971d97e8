// Stand-in for Unity (UnityEngine): colliders and physics queries: no bodies are simulated; raycasts test the scene's
// box, sphere and mesh colliders (a mesh by its bounds).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		Vector3 m_Direction;
		public Ray( Vector3 origin, Vector3 direction ) { this.origin = origin; m_Direction = direction.normalized; }
		public Vector3 origin { get; set; }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
		public Vector3 GetPoint( float distance ) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		/// <summary>
		/// This stub always gives the collider's transform; Unity gives the attached Rigidbody's
		/// transform when there is one.
		/// </summary>
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct LayerMask
	{
		int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int( LayerMask mask ) { return mask.m_Mask; }
		public static implicit operator LayerMask( int intVal ) { return new LayerMask { m_Mask = intVal }; }
		static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>
		/// Only names in the fixed s_Names table resolve here and any other name gives -1, while
		/// Unity also resolves the layer names set up in the project.
		/// </summary>
		public static int NameToLayer( string layerName ) { return Array.IndexOf( s_Names, layerName ); }
		public static string LayerToName( int layer ) { return layer >= 0 && layer < s_Names.Length ? s_Names[layer] : ""; }
		public static int GetMask( params string[] layerNames )
		{
			int mask = 0;
			foreach( var n in layerNames ) { int layer = NameToLayer( n ); if( layer >= 0 ) mask |= 1 << layer; }
			return mask;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// The shape in its transform's space (a mesh by its mesh's bounds); null when it has none.
		internal virtual Bounds? LocalBox { get { return null; } }

		// The world-space box holding the shape.
		public virtual Bounds bounds
		{
			// Computed even when the collider is disabled or its object inactive; Unity gives an
			// empty box in those cases.
			get
			{
				Bounds local = LocalBox ?? new Bounds( Vector3.zero, Vector3.zero );
				var world = new Bounds( transform.TransformPoint( local.min ), Vector3.zero );
				for( int i = 1; i < 8; i++ )
					world.Encapsulate( transform.TransformPoint( new Vector3( ( i & 1 ) != 0 ? local.max.x : local.min.x, ( i & 2 ) != 0 ? local.max.y : local.min.y, ( i & 4 ) != 0 ? local.max.z : local.min.z ) ) );
				return world;
			}
		}

		// The ray enters the shape within maxDistance (a ray that starts inside hits nothing, as in Unity).
		public bool Raycast( Ray ray, out RaycastHit hitInfo, float maxDistance )
		{
			hitInfo = default;
			return enabled && gameObject.activeInHierarchy && Intersect( ray, maxDistance, ref hitInfo );
		}

		// The box test in the collider's own space: the ray's parameter stays the world distance (the direction is a unit
		// vector in the world), the entered face gives the normal.
		internal virtual bool Intersect( Ray ray, float maxDistance, ref RaycastHit hit )
		{
			if( !( LocalBox is Bounds box ) ) return false;
			Vector3 origin = transform.InverseTransformPoint( ray.origin ), direction = transform.InverseTransformVector( ray.direction );
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = -1;
			for( int i = 0; i < 3; i++ )
			{
				float o = origin[i], d = direction[i], min = box.min[i], max = box.max[i];
				if( Mathf.Abs( d ) < 1e-9f )
				{
					if( o < min || o > max ) return false;
					continue;
				}
				float t1 = ( min - o ) / d, t2 = ( max - o ) / d;
				if( t1 > t2 ) { float t = t1; t1 = t2; t2 = t; }
				if( t1 > near ) { near = t1; axis = i; }
				far = Mathf.Min( far, t2 );
			}
			if( axis < 0 || near > far || near < 0f || near > maxDistance ) return false;
			var normal = Vector3.zero;
			normal[axis] = direction[axis] > 0f ? -1f : 1f;
			hit = new RaycastHit { collider = this, point = ray.GetPoint( near ), distance = near, normal = transform.TransformDirection( normal ).normalized };
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Bounds? LocalBox { get { return new Bounds( center, size ); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override Bounds? LocalBox { get { return new Bounds( center, Vector3.one * radius * 2f ); } }

		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max( Mathf.Abs( s.x ), Mathf.Max( Mathf.Abs( s.y ), Mathf.Abs( s.z ) ) ); } }
		public override Bounds bounds { get { return new Bounds( transform.TransformPoint( center ), Vector3.one * WorldRadius * 2f ); } }

		internal override bool Intersect( Ray ray, float maxDistance, ref RaycastHit hit )
		{
			Vector3 centre = transform.TransformPoint( center ), toOrigin = ray.origin - centre;
			float r = WorldRadius, b = Vector3.Dot( toOrigin, ray.direction ), c = toOrigin.sqrMagnitude - r * r;
			if( c < 0f ) return false;
			float discriminant = b * b - c;
			if( discriminant < 0f ) return false;
			float t = -b - Mathf.Sqrt( discriminant );
			if( t < 0f || t > maxDistance ) return false;
			Vector3 point = ray.GetPoint( t );
			hit = new RaycastHit { collider = this, point = point, distance = t, normal = ( point - centre ).normalized };
			return true;
		}
	}

	// A mesh collider is tested by its mesh's bounds (convex or not); with no mesh it has no shape, as in Unity.
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
		internal override Bounds? LocalBox { get { return sharedMesh != null ? sharedMesh.bounds : (Bounds?)null; } }
	}

	// Queries over the colliders of the scene: enabled, active, on a layer of the mask (triggers while queriesHitTriggers).
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		public static Vector3 gravity { get; set; } = new Vector3( 0f, -9.81f, 0f );
		public static bool queriesHitTriggers { get; set; } = true;

		public static bool Raycast( Ray ray ) { return Raycast( ray, out _ ); }
		public static bool Raycast( Ray ray, float maxDistance ) { return Raycast( ray, out _, maxDistance ); }
		public static bool Raycast( Ray ray, float maxDistance, int layerMask ) { return Raycast( ray, out _, maxDistance, layerMask ); }
		public static bool Raycast( Ray ray, out RaycastHit hitInfo ) { return Raycast( ray, out hitInfo, Mathf.Infinity ); }
		public static bool Raycast( Ray ray, out RaycastHit hitInfo, float maxDistance ) { return Raycast( ray, out hitInfo, maxDistance, DefaultRaycastLayers ); }
		public static bool Raycast( Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask )
		{
			RaycastHit[] hits = RaycastAll( ray, maxDistance, layerMask );
			hitInfo = hits.Length > 0 ? hits[0] : default;
			return hits.Length > 0;
		}
		public static bool Raycast( Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers ) { return Raycast( new Ray( origin, direction ), out hitInfo, maxDistance, layerMask ); }
		public static bool Raycast( Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers ) { return Raycast( new Ray( origin, direction ), out _, maxDistance, layerMask ); }
		public static RaycastHit[] RaycastAll( Ray ray ) { return RaycastAll( ray, Mathf.Infinity ); }
		// Every collider the ray enters, the nearest first.
		public static RaycastHit[] RaycastAll( Ray ray, float maxDistance, int layerMask = DefaultRaycastLayers )
		{
			var hits = new List<RaycastHit>();
			foreach( Collider collider in Object.FindObjectsOfType<Collider>() )
				if( ( layerMask & ( 1 << collider.gameObject.layer ) ) != 0 && ( queriesHitTriggers || !collider.isTrigger ) && collider.Raycast( ray, out RaycastHit hit, maxDistance ) )
					hits.Add( hit );
			// Unity leaves the order of RaycastAll's hits undefined, but this stub sorts them by
			// distance, so Raycast and RaycastNonAlloc also take the nearest hits first.
			hits.Sort( ( a, b ) => a.distance.CompareTo( b.distance ) );
			return hits.ToArray();
		}
		public static int RaycastNonAlloc( Ray ray, RaycastHit[] results, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers )
		{
			RaycastHit[] hits = RaycastAll( ray, maxDistance, layerMask );
			int count = Mathf.Min( hits.Length, results.Length );
			System.Array.Copy( hits, results, count );
			return count;
		}
	}
}
