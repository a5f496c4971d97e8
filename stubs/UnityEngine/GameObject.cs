// Stand-in for Unity (UnityEngine): GameObject, the scene node holding components: hierarchy, activation,
// AddComponent (RequireComponent honoured), GetComponent(s)(InChildren/InParent), Find, tag, layer.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;           // a prefab registered with Resources: never alive in the scene
		internal bool m_DontDestroyOnLoad;
		string m_Tag = "Untagged";

		public GameObject() : this( "New Game Object" ) { }
		public GameObject( string name ) : this( name, null ) { }
		public GameObject( string name, params Type[] components )
		{
			this.name = name;
			bool rect = components != null && Array.IndexOf( components, typeof( RectTransform ) ) >= 0;
			m_Transform = (Transform)Component.Construct( rect ? typeof( RectTransform ) : typeof( Transform ), this );
			EngineLoop.Attached( m_Transform );
			if( components != null )
				foreach( var type in components ) if( type != typeof( RectTransform ) && type != typeof( Transform ) ) AddComponent( type );
		}

		public Transform transform { get { return m_Transform; } }
		// A prefab (registered with Resources) is in no scene: the default Scene; others are in the active scene.
		public SceneManagement.Scene scene
		{
			get
			{
				for( var t = m_Transform; t != null; t = t.m_Parent ) if( t.m_GameObject.m_IsAsset ) return default( SceneManagement.Scene );
				return SceneManagement.SceneManager.GetActiveScene();
			}
		}
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// This stub keeps any int as the layer, while Unity accepts only layers 0 to 31 and logs
		/// an error for any other value.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// The stub takes any string as the tag and turns null into Untagged, while Unity throws
		/// when the tag is not defined in the tag manager.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
		/// <summary>
		/// The stub only compares strings, while Unity also reports a tag that is not defined.
		/// </summary>
		public bool CompareTag( string tag ) { return m_Tag == tag; }

		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for( var t = m_Transform; t != null; t = t.m_Parent )
				{
					var go = t.m_GameObject;
					if( !go.m_ActiveSelf || go.m_IsAsset || go.m_Destroyed ) return false;
				}
				return true;
			}
		}
		// Active along the parents by activeSelf alone (a prefab's tree counts): what the component searches look at.
		internal bool ActiveInTree
		{
			get
			{
				for( var t = m_Transform; t != null; t = t.m_Parent ) if( !t.m_GameObject.m_ActiveSelf ) return false;
				return true;
			}
		}
		public void SetActive( bool value )
		{
			if( m_ActiveSelf == value || m_Destroyed ) return;
			bool before = activeInHierarchy;
			m_ActiveSelf = value;
			EngineLoop.HierarchyActivationChanged( this, before );
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent( typeof( T ) ); }
		public Component AddComponent( Type componentType )
		{
			if( componentType == typeof( Transform ) ) return m_Transform;
			if( componentType == typeof( RectTransform ) )
			{
				if( m_Transform is RectTransform ) return null;
				return m_Transform.ReplaceWithRectTransform();
			}
			if( componentType.IsAbstract || !typeof( Component ).IsAssignableFrom( componentType ) )
			{
				Debug.LogError( "Cannot add component of type " + componentType.Name );
				return null;
			}
			if( componentType.IsDefined( typeof( DisallowMultipleComponent ), true ) && GetComponent( componentType ) != null )
			{
				Debug.LogError( "Can't add component '" + componentType.Name + "' to " + name + " because such a component is already added to the game object!" );
				return null;
			}
			foreach( RequireComponent require in componentType.GetCustomAttributes( typeof( RequireComponent ), true ) )
				foreach( var needed in new[] { require.m_Type0, require.m_Type1, require.m_Type2 } )
					if( needed != null && GetComponent( needed ) == null ) AddComponent( needed );
			var component = Component.Construct( componentType, this );
			// As Unity does, an empty serialized field of a [Serializable] plain class gets a new instance.
			foreach( var field in SerializedFields.Fields( componentType ) )
			{
				var type = field.FieldType;
				if( type.IsClass && !type.IsArray && !type.IsGenericType && type.IsDefined( typeof( SerializableAttribute ), false )
					&& type.Assembly != typeof( object ).Assembly && !typeof( Object ).IsAssignableFrom( type )
					&& type.GetConstructor( Type.EmptyTypes ) != null && field.GetValue( component ) == null )
					field.SetValue( component, Activator.CreateInstance( type ) );
			}
			EngineLoop.Attached( component );
			return component;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent( typeof( T ) ); }
		public Component GetComponent( Type type )
		{
			foreach( var c in m_Components ) if( !c.m_Destroyed && type.IsInstanceOfType( c ) ) return c;
			return null;
		}
		public Component GetComponent( string type )
		{
			foreach( var c in m_Components ) if( !c.m_Destroyed && c.GetType().Name == type ) return c;
			return null;
		}
		public bool TryGetComponent<T>( out T component ) { component = GetComponent<T>(); return component != null; }
		public T[] GetComponents<T>() { var list = new List<T>(); GetComponents( list ); return list.ToArray(); }
		public Component[] GetComponents( Type type ) { var list = new List<Component>(); Collect( type, list, false, false ); return list.ToArray(); }
		public void GetComponents<T>( List<T> results ) { results.Clear(); CollectTyped( results, false, false ); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>( false ); }
		public T GetComponentInChildren<T>( bool includeInactive ) { return (T)(object)GetComponentInChildren( typeof( T ), includeInactive ); }
		public Component GetComponentInChildren( Type type ) { return GetComponentInChildren( type, false ); }
		public Component GetComponentInChildren( Type type, bool includeInactive )
		{
			if( !includeInactive && !ActiveInTree ) return null;
			var own = GetComponent( type );
			if( own != null ) return own;
			foreach( var child in m_Transform.m_Children.ToArray() )
			{
				var found = child.m_GameObject.GetComponentInChildren( type, includeInactive );
				if( found != null ) return found;
			}
			return null;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>( false ); }
		public T[] GetComponentsInChildren<T>( bool includeInactive ) { var list = new List<T>(); CollectTyped( list, true, includeInactive ); return list.ToArray(); }
		public void GetComponentsInChildren<T>( List<T> results ) { GetComponentsInChildren( false, results ); }
		public void GetComponentsInChildren<T>( bool includeInactive, List<T> results ) { results.Clear(); CollectTyped( results, true, includeInactive ); }
		public Component[] GetComponentsInChildren( Type type, bool includeInactive = false ) { var list = new List<Component>(); Collect( type, list, true, includeInactive ); return list.ToArray(); }

		public T GetComponentInParent<T>() { return GetComponentInParent<T>( false ); }
		public T GetComponentInParent<T>( bool includeInactive ) { return (T)(object)GetComponentInParent( typeof( T ), includeInactive ); }
		public Component GetComponentInParent( Type type ) { return GetComponentInParent( type, false ); }
		public Component GetComponentInParent( Type type, bool includeInactive )
		{
			for( var t = m_Transform; t != null; t = t.m_Parent )
			{
				if( !includeInactive && !t.m_GameObject.ActiveInTree ) continue;
				var found = t.m_GameObject.GetComponent( type );
				if( found != null ) return found;
			}
			return null;
		}
		public T[] GetComponentsInParent<T>( bool includeInactive = false )
		{
			var list = new List<T>();
			for( var t = m_Transform; t != null; t = t.m_Parent )
				if( includeInactive || t.m_GameObject.ActiveInTree ) t.m_GameObject.CollectTyped( list, false, true );
			return list.ToArray();
		}
		public void GetComponentsInParent<T>( bool includeInactive, List<T> results ) { results.Clear(); results.AddRange( GetComponentsInParent<T>( includeInactive ) ); }

		void CollectTyped<T>( List<T> results, bool children, bool includeInactive )
		{
			var found = new List<Component>();
			Collect( typeof( T ), found, children, includeInactive );
			foreach( var c in found ) results.Add( (T)(object)c );
		}
		void Collect( Type type, List<Component> results, bool children, bool includeInactive )
		{
			if( children && !includeInactive && !ActiveInTree ) return;
			foreach( var c in m_Components ) if( !c.m_Destroyed && type.IsInstanceOfType( c ) ) results.Add( c );
			if( children )
				foreach( var child in m_Transform.m_Children.ToArray() ) child.m_GameObject.Collect( type, results, true, includeInactive );
		}

		public void SendMessage( string methodName ) { SendMessage( methodName, null, SendMessageOptions.RequireReceiver ); }
		public void SendMessage( string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver )
		{
			bool received = false;
			foreach( var c in m_Components.ToArray() )
				if( c is MonoBehaviour && !c.m_Destroyed ) received |= EngineLoop.SendMessageTo( c, methodName, value );
			if( !received && options == SendMessageOptions.RequireReceiver ) Debug.LogError( "SendMessage " + methodName + " has no receiver!" );
		}
		public void BroadcastMessage( string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver )
		{
			// The stub ignores the options argument and gives no error when nothing receives the
			// message, while Unity logs one under RequireReceiver.
			foreach( var c in GetComponentsInChildren<MonoBehaviour>( false ) ) EngineLoop.SendMessageTo( c, methodName, value );
		}

		// Finds an active GameObject by name, or by path "a/b/c" from a root ("/a/b" starts at a root).
		public static GameObject Find( string name )
		{
			if( string.IsNullOrEmpty( name ) ) return null;
			string path = name.TrimStart( '/' );
			int slash = path.IndexOf( '/' );
			foreach( var root in EngineLoop.SceneRoots() )
			{
				if( !root.activeInHierarchy ) continue;
				if( slash >= 0 )
				{
					if( root.name != path.Substring( 0, slash ) ) continue;
					var t = root.transform.Find( path.Substring( slash + 1 ) );
					if( t != null && t.gameObject.activeInHierarchy ) return t.gameObject;
				}
				else if( name.StartsWith( "/" ) )
				{
					if( root.name == path ) return root;
				}
				else
				{
					var found = FindInTree( root.transform, path );
					if( found != null ) return found;
				}
			}
			return null;
		}
		static GameObject FindInTree( Transform t, string name )
		{
			if( !t.m_GameObject.activeInHierarchy ) return null;
			if( t.m_GameObject.name == name ) return t.m_GameObject;
			foreach( var child in t.m_Children )
			{
				var found = FindInTree( child, name );
				if( found != null ) return found;
			}
			return null;
		}
		public static GameObject FindWithTag( string tag ) { return FindGameObjectWithTag( tag ); }
		public static GameObject FindGameObjectWithTag( string tag )
		{
			var all = FindGameObjectsWithTag( tag );
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag( string tag )
		{
			var found = new List<GameObject>();
			foreach( var o in s_Live.ToArray() )
				if( o is GameObject go && !go.m_Destroyed && go.m_Tag == tag && go.activeInHierarchy ) found.Add( go );
			return found.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
