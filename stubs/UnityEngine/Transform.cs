// Stand-in for Unity (UnityEngine): Transform, the hierarchy and placement of a GameObject (local values kept,
// world values computed through the parents).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;

		public bool hasChanged { get; set; } = true;

		public Transform parent { get { return m_Parent; } set { SetParent( value, true ); } }
		public Transform root { get { var t = this; while( t.m_Parent != null ) t = t.m_Parent; return t; } }
		public int childCount { get { return m_Children.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
		/// throws a UnityException.
		/// </summary>
		public Transform GetChild( int index ) { return m_Children[index]; }
		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

		public void SetParent( Transform p ) { SetParent( p, true ); }
		public void SetParent( Transform p, bool worldPositionStays )
		{
			if( p == m_Parent ) return;
			if( p != null && p.IsChildOf( this ) ) { Debug.LogError( "Cannot set a transform's parent to itself or a child" ); return; }
			Vector3 worldPos = position, worldScale = lossyScale;
			Quaternion worldRot = rotation;
			bool before = m_GameObject.activeInHierarchy;
			m_Parent?.m_Children.Remove( this );
			m_Parent = p;
			p?.m_Children.Add( this );
			if( worldPositionStays )
			{
				position = worldPos;
				rotation = worldRot;
				Vector3 parentScale = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3( Div( worldScale.x, parentScale.x ), Div( worldScale.y, parentScale.y ), Div( worldScale.z, parentScale.z ) );
			}
			hasChanged = true;
			EngineLoop.HierarchyActivationChanged( m_GameObject, before );
		}
		public void DetachChildren() { foreach( var child in m_Children.ToArray() ) child.SetParent( null, true ); }
		public bool IsChildOf( Transform p )
		{
			for( var t = this; t != null; t = t.m_Parent ) if( t == p ) return true;
			return false;
		}
		public Transform Find( string n )
		{
			var t = this;
			foreach( var part in n.Split( '/' ) )
			{
				if( part.Length == 0 ) continue;
				Transform next = null;
				if( part == ".." ) next = t.m_Parent;
				else foreach( var child in t.m_Children ) if( child.name == part ) { next = child; break; }
				if( next == null ) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild( string n ) { return Find( n ); }
		public int GetSiblingIndex() { return m_Parent != null ? m_Parent.m_Children.IndexOf( this ) : EngineLoop.SceneRoots().IndexOf( m_GameObject ); }
		public void SetSiblingIndex( int index )
		{
			// A root transform keeps its place here, unlike Unity, where SetSiblingIndex also
			// reorders the scene's root objects.
			if( m_Parent == null ) return;
			var siblings = m_Parent.m_Children;
			siblings.Remove( this );
			siblings.Insert( Mathf.Clamp( index, 0, siblings.Count ), this );
		}
		public void SetAsFirstSibling() { SetSiblingIndex( 0 ); }
		public void SetAsLastSibling() { SetSiblingIndex( int.MaxValue ); }

		/// <summary>
		/// Only this transform's hasChanged is set here, unlike Unity, which also sets it on the
		/// children when a parent changes.
		/// </summary>
		public virtual Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; hasChanged = true; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; hasChanged = true; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; hasChanged = true; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { localRotation = Quaternion.Euler( value ); } }

		public Vector3 position
		{
			get { return m_Parent != null ? m_Parent.TransformPoint( localPosition ) : localPosition; }
			set { localPosition = m_Parent != null ? m_Parent.InverseTransformPoint( value ) : value; }
		}
		public Quaternion rotation
		{
			get { return m_Parent != null ? m_Parent.rotation * m_LocalRotation : m_LocalRotation; }
			set { localRotation = m_Parent != null ? Quaternion.Inverse( m_Parent.rotation ) * value : value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler( value ); } }
		public Vector3 lossyScale { get { return m_Parent != null ? Vector3.Scale( m_Parent.lossyScale, m_LocalScale ) : m_LocalScale; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation( value ); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation( Vector3.up, value ); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation( Vector3.right, value ); } }

		public Vector3 TransformPoint( Vector3 point )
		{
			Vector3 p = localPosition + m_LocalRotation * Vector3.Scale( m_LocalScale, point );
			return m_Parent != null ? m_Parent.TransformPoint( p ) : p;
		}
		public Vector3 TransformPoint( float x, float y, float z ) { return TransformPoint( new Vector3( x, y, z ) ); }
		public Vector3 InverseTransformPoint( Vector3 point )
		{
			Vector3 p = m_Parent != null ? m_Parent.InverseTransformPoint( point ) : point;
			p = Quaternion.Inverse( m_LocalRotation ) * ( p - localPosition );
			return new Vector3( Div( p.x, m_LocalScale.x ), Div( p.y, m_LocalScale.y ), Div( p.z, m_LocalScale.z ) );
		}
		public Vector3 TransformVector( Vector3 vector )
		{
			Vector3 v = m_LocalRotation * Vector3.Scale( m_LocalScale, vector );
			return m_Parent != null ? m_Parent.TransformVector( v ) : v;
		}
		public Vector3 InverseTransformVector( Vector3 vector )
		{
			Vector3 v = m_Parent != null ? m_Parent.InverseTransformVector( vector ) : vector;
			v = Quaternion.Inverse( m_LocalRotation ) * v;
			return new Vector3( Div( v.x, m_LocalScale.x ), Div( v.y, m_LocalScale.y ), Div( v.z, m_LocalScale.z ) );
		}
		public Vector3 TransformDirection( Vector3 direction ) { return rotation * direction; }
		public Vector3 InverseTransformDirection( Vector3 direction ) { return Quaternion.Inverse( rotation ) * direction; }
		static float Div( float a, float b ) { return b != 0f ? a / b : 0f; }

		public void Translate( Vector3 translation ) { Translate( translation, Space.Self ); }
		public void Translate( Vector3 translation, Space relativeTo )
		{
			position += relativeTo == Space.Self ? TransformDirection( translation ) : translation;
		}
		public void Translate( float x, float y, float z ) { Translate( new Vector3( x, y, z ) ); }
		public void Rotate( Vector3 eulers ) { Rotate( eulers, Space.Self ); }
		public void Rotate( Vector3 eulers, Space relativeTo )
		{
			Quaternion q = Quaternion.Euler( eulers );
			if( relativeTo == Space.Self ) localRotation = m_LocalRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate( float x, float y, float z ) { Rotate( new Vector3( x, y, z ) ); }
		public void Rotate( Vector3 axis, float angle ) { localRotation = m_LocalRotation * Quaternion.AngleAxis( angle, axis ); }
		public void LookAt( Transform target ) { LookAt( target.position, Vector3.up ); }
		public void LookAt( Vector3 worldPosition ) { LookAt( worldPosition, Vector3.up ); }
		public void LookAt( Vector3 worldPosition, Vector3 worldUp )
		{
			Vector3 dir = worldPosition - position;
			if( dir.sqrMagnitude > 0f ) rotation = Quaternion.LookRotation( dir, worldUp );
		}

		// AddComponent<RectTransform>() on a GameObject with a plain Transform: the RectTransform takes its place.
		internal RectTransform ReplaceWithRectTransform()
		{
			var go = m_GameObject;
			var rect = (RectTransform)Construct( typeof( RectTransform ), go );
			go.m_Components.Remove( rect );
			go.m_Components[go.m_Components.IndexOf( this )] = rect;
			rect.m_Parent = m_Parent;
			if( m_Parent != null ) m_Parent.m_Children[m_Parent.m_Children.IndexOf( this )] = rect;
			foreach( var child in m_Children ) { child.m_Parent = rect; rect.m_Children.Add( child ); }
			m_Children.Clear();
			rect.localPosition = m_LocalPosition;
			rect.localRotation = m_LocalRotation;
			rect.localScale = m_LocalScale;
			go.m_Transform = rect;
			m_Parent = null;
			m_Destroyed = true;
			s_Live.Remove( this );
			EngineLoop.Attached( rect );
			return rect;
		}
	}

	public enum Space { World, Self }
}
