// Stand-in for Unity (UnityEngine): Object, the base of every engine object: name, Instantiate, Destroy, Find,
// and a destroyed object comparing equal to null.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextInstanceID;
		// Every object alive (not destroyed), in creation order: what FindObjectsOfType searches.
		internal static readonly List<Object> s_Live = new List<Object>();

		readonly int m_InstanceID;
		string m_Name = "";
		internal bool m_Destroyed;

		public Object()
		{
			m_InstanceID = ++s_NextInstanceID;
			s_Live.Add( this );
		}

		public string name { get { return GetName(); } set { SetName( value ); } }
		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName( string value ) { m_Name = value; }
		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() { return m_InstanceID; }
		public override int GetHashCode() { return m_InstanceID; }
		public override bool Equals( object other )
		{
			if( other != null && !( other is Object ) ) return false;
			return this == (Object)other;
		}
		public override string ToString() { return IsNull( this ) ? "null" : name + " (" + GetType().FullName + ")"; }

		static bool IsNull( Object o ) { return ReferenceEquals( o, null ) || o.m_Destroyed; }
		public static implicit operator bool( Object exists ) { return !IsNull( exists ); }
		public static bool operator ==( Object x, Object y )
		{
			bool xNull = IsNull( x ), yNull = IsNull( y );
			if( xNull || yNull ) return xNull && yNull;
			return ReferenceEquals( x, y );
		}
		public static bool operator !=( Object x, Object y ) { return !( x == y ); }

		// Destroy takes effect at the end of the current frame (after t seconds of game time if given).
		public static void Destroy( Object obj ) { Destroy( obj, 0f ); }
		public static void Destroy( Object obj, float t )
		{
			if( IsNull( obj ) ) return;
			EngineLoop.ScheduleDestroy( obj, t );
		}
		public static void DestroyImmediate( Object obj ) { EngineLoop.DestroyNow( obj ); }
		/// <summary>
		/// allowDestroyingAssets is ignored in this stub; Unity refuses to destroy an asset with
		/// DestroyImmediate unless it is true.
		/// </summary>
		public static void DestroyImmediate( Object obj, bool allowDestroyingAssets ) { EngineLoop.DestroyNow( obj ); }
		/// <summary>
		/// For a child object this stub flags the root of its hierarchy. Unity acts only on a root
		/// GameObject or a component on one, and otherwise warns and does nothing.
		/// </summary>
		public static void DontDestroyOnLoad( Object target )
		{
			GameObject go = target as GameObject ?? ( target as Component )?.gameObject;
			if( go != null ) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		public static T Instantiate<T>( T original ) where T : Object { return (T)Instantiate( (Object)original ); }
		public static T Instantiate<T>( T original, Transform parent ) where T : Object { return (T)Instantiate( (Object)original, parent, false ); }
		public static T Instantiate<T>( T original, Transform parent, bool instantiateInWorldSpace ) where T : Object { return (T)Instantiate( (Object)original, parent, instantiateInWorldSpace ); }
		public static T Instantiate<T>( T original, Vector3 position, Quaternion rotation ) where T : Object { return (T)Instantiate( (Object)original, position, rotation ); }
		public static T Instantiate<T>( T original, Vector3 position, Quaternion rotation, Transform parent ) where T : Object { return (T)Instantiate( (Object)original, position, rotation, parent ); }
		public static Object Instantiate( Object original ) { return Cloning.Clone( original, null, false, null, null ); }
		public static Object Instantiate( Object original, Transform parent ) { return Cloning.Clone( original, parent, false, null, null ); }
		public static Object Instantiate( Object original, Transform parent, bool instantiateInWorldSpace ) { return Cloning.Clone( original, parent, instantiateInWorldSpace, null, null ); }
		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation ) { return Cloning.Clone( original, null, true, position, rotation ); }
		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation, Transform parent ) { return Cloning.Clone( original, parent, true, position, rotation ); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType( typeof( T ) ); }
		public static Object FindObjectOfType( Type type )
		{
			foreach( var o in s_Live.ToArray() ) if( IsFindable( o, type ) ) return o;
			return null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach( var o in s_Live.ToArray() ) if( IsFindable( o, typeof( T ) ) ) found.Add( (T)o );
			return found.ToArray();
		}
		public static Object[] FindObjectsOfType( Type type )
		{
			var found = new List<Object>();
			foreach( var o in s_Live.ToArray() ) if( IsFindable( o, type ) ) found.Add( o );
			return found.ToArray();
		}
		// Found: live objects of the type; components and GameObjects only when active in the scene (not prefabs).
		static bool IsFindable( Object o, Type type )
		{
			if( o.m_Destroyed || !type.IsInstanceOfType( o ) ) return false;
			if( o is Component c ) return c.gameObject != null && c.gameObject.activeInHierarchy;
			if( o is GameObject g ) return g.activeInHierarchy;
			return true;
		}
	}

	[Flags]
	public enum HideFlags
	{
		None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
		DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
	}
}
