// Stand-in for Unity (UnityEngine): colliders and physics queries: no geometry is simulated, so raycasts hit nothing.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Ray( Vector3 origin, Vector3 direction ) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 origin { get; set; }
		public Vector3 direction { get; set; }
		public Vector3 GetPoint( float distance ) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct LayerMask
	{
		int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int( LayerMask mask ) { return mask.m_Mask; }
		public static implicit operator LayerMask( int intVal ) { return new LayerMask { m_Mask = intVal }; }
		static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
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
		public Bounds bounds { get { return new Bounds( transform.position, Vector3.zero ); } }
		public bool Raycast( Ray ray, out RaycastHit hitInfo, float maxDistance ) { hitInfo = default; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		public static Vector3 gravity { get; set; } = new Vector3( 0f, -9.81f, 0f );
		public static bool queriesHitTriggers { get; set; } = true;

		public static bool Raycast( Ray ray ) { return false; }
		public static bool Raycast( Ray ray, float maxDistance ) { return false; }
		public static bool Raycast( Ray ray, float maxDistance, int layerMask ) { return false; }
		public static bool Raycast( Ray ray, out RaycastHit hitInfo ) { hitInfo = default; return false; }
		public static bool Raycast( Ray ray, out RaycastHit hitInfo, float maxDistance ) { hitInfo = default; return false; }
		public static bool Raycast( Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask ) { hitInfo = default; return false; }
		public static bool Raycast( Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers ) { hitInfo = default; return false; }
		public static bool Raycast( Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers ) { return false; }
		public static RaycastHit[] RaycastAll( Ray ray ) { return new RaycastHit[0]; }
		public static RaycastHit[] RaycastAll( Ray ray, float maxDistance, int layerMask = DefaultRaycastLayers ) { return new RaycastHit[0]; }
		public static int RaycastNonAlloc( Ray ray, RaycastHit[] results, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers ) { return 0; }
	}
}
