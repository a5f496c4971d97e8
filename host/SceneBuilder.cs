using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// What a scene file holds and Unity reads at load: objects by path, the game's scripts by class name, their
	/// serialized fields by name. A script whose class is not in the build is skipped and listed in Missing, so the
	/// scene grows with the build. Objects are made under inactive roots; Activate wakes them in scene order, after
	/// every field is set, as a scene load does.
	/// </summary>
	public class SceneBuilder
	{
		static readonly Assembly Game = typeof( Pelsara.Framework.Core.ServiceLocator.ServiceLocator ).Assembly;

		/// <summary>A Resources path for an asset field: loaded as the field's type.</summary>
		public class Asset
		{
			public readonly string Path;
			public Asset( string path ) { Path = path; }
		}

		readonly List<GameObject> roots = new List<GameObject>();
		readonly List<KeyValuePair<GameObject, bool>> activeSelf = new List<KeyValuePair<GameObject, bool>>();
		public readonly List<string> Missing = new List<string>();

		public static Type GameType( string fullName )
		{
			return Game.GetType( fullName ) ?? typeof( GameObject ).Assembly.GetType( fullName );
		}

		/// <summary>A new object under parent (a root when parent is null); active says how the scene keeps it.</summary>
		public GameObject Object( string name, GameObject parent = null, bool active = true, params Type[] components )
		{
			var go = new GameObject( name );
			if( parent == null )
			{
				go.SetActive( false );
				roots.Add( go );
			}
			else
			{
				go.transform.SetParent( parent.transform, false );
				go.SetActive( active );
			}
			activeSelf.Add( new KeyValuePair<GameObject, bool>( go, active ) );
			foreach( var type in components ) go.AddComponent( type );
			return go;
		}

		/// <summary>The script named by its full class name, with its fields; null (and listed in Missing) when the class is out of the build.</summary>
		public Component Add( GameObject go, string className, params (string field, object value)[] fields )
		{
			Type type = GameType( className );
			if( type == null )
			{
				Missing.Add( Path( go ) + ": " + className );
				return null;
			}
			Component component = go.GetComponent( type ) ?? go.AddComponent( type );
			foreach( var (field, value) in fields ) Set( component, field, value );
			return component;
		}

		/// <summary>
		/// Sets a serialized field by name, as the scene file does. An Asset value loads from Resources as the field's
		/// type; a component or object given for a component field of another type gives that object's component of
		/// the field's type; an array fills an array field of the field's element type.
		/// </summary>
		public static void Set( object target, string name, object value )
		{
			if( target == null ) return;
			FieldInfo field = null;
			for( Type type = target.GetType(); type != null && field == null; type = type.BaseType )
				field = type.GetField( name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
			if( field == null ) throw new ArgumentException( target.GetType().Name + " has no field " + name );
			field.SetValue( target, Convert( value, field.FieldType ) );
		}

		static object Convert( object value, Type type )
		{
			if( value is Asset asset ) return Resources.Load( asset.Path, type );
			if( type.IsArray && value is Array items && !type.IsInstanceOfType( value ) )
			{
				Array array = Array.CreateInstance( type.GetElementType(), items.Length );
				for( int i = 0; i < items.Length; i++ ) array.SetValue( Convert( items.GetValue( i ), type.GetElementType() ), i );
				return array;
			}
			if( value != null && !type.IsInstanceOfType( value ) && typeof( Component ).IsAssignableFrom( type ) )
			{
				GameObject go = value is Component c ? c.gameObject : value as GameObject;
				return go != null ? go.GetComponent( type ) : null;
			}
			return value;
		}

		/// <summary>
		/// Sets each still empty serialized field of a component whose type is a component found under root: the links a
		/// service reporter's scene entry holds to the services beside it.
		/// </summary>
		public static void Link( Component component, GameObject root )
		{
			if( component == null ) return;
			for( Type type = component.GetType(); type != typeof( MonoBehaviour ); type = type.BaseType )
				foreach( FieldInfo field in type.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					bool serialized = field.IsPublic || field.IsDefined( typeof( SerializeField ) );
					if( !serialized || !typeof( Component ).IsAssignableFrom( field.FieldType ) || field.GetValue( component ) as Component != null ) continue;
					Component found = root.GetComponentInChildren( field.FieldType, true );
					if( found != null ) field.SetValue( component, found );
				}
		}

		/// <summary>
		/// The content a window's prefab holds, as blank placeholders: each still empty serialized field that names a
		/// GameObject or a concrete component (Text, Button, Image, CanvasGroup, a game script...; not another window) gets a child object
		/// named after the field holding it; a game script made this way gets its own content too, depth levels down.
		/// </summary>
		public void Fill( Component component, int depth )
		{
			if( component == null ) return;
			for( Type type = component.GetType(); type != null && type != typeof( MonoBehaviour ); type = type.BaseType )
				foreach( FieldInfo field in type.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					Type fieldType = field.FieldType;
					bool serialized = field.IsPublic || field.IsDefined( typeof( SerializeField ) );
					if( fieldType == typeof( Renderer ) ) fieldType = typeof( MeshRenderer );
					// A data sheet field: the project's sheet asset of that type (Resources/Sheets/<type name>).
					if( typeof( ScriptableObject ).IsAssignableFrom( fieldType ) && ( field.IsPublic || field.IsDefined( typeof( SerializeField ) ) ) && field.GetValue( component ) as UnityEngine.Object == null )
					{
						var sheet = Resources.Load( "Sheets/" + fieldType.Name, fieldType );
						if( sheet != null ) field.SetValue( component, sheet );
						continue;
					}
					// A null serialized array of scene objects: the prefab's list holds one placeholder element, or one per value of
					// the enum that indexes it ([EnumAsIndex]), art elements too; an array the script makes with empty slots
					// (new Image[3]) has a placeholder in each slot.
					var enumAsIndex = field.GetCustomAttribute<Pelsara.Framework.Attributes.EnumAsIndexAttribute>();
					if( fieldType.IsArray && ( field.IsPublic || field.IsDefined( typeof( SerializeField ) ) ) && ( field.GetValue( component ) == null
						|| ( (Array)field.GetValue( component ) ).Length > 0 && ( (Array)field.GetValue( component ) ).GetValue( 0 ) as UnityEngine.Object == null ) )
					{
						Type element = fieldType.GetElementType();
						bool placeableElement = element == typeof( GameObject ) || typeof( Component ).IsAssignableFrom( element ) && !element.IsAbstract
							&& !typeof( Pelsara.Framework.UserInterface.Window ).IsAssignableFrom( element );
						bool art = enumAsIndex != null && typeof( UnityEngine.Object ).IsAssignableFrom( element ) && !placeableElement && !typeof( ScriptableObject ).IsAssignableFrom( element );
						int count = enumAsIndex != null ? Enum.GetValues( enumAsIndex.EnumType ).Length : 1;
						Array array = (Array)field.GetValue( component ) ?? Array.CreateInstance( element, placeableElement || art ? count : 0 );
						for( int i = 0; ( placeableElement || art ) && i < array.Length; i++ )
						{
							if( art ) { array.SetValue( Resources.Load( "UI/" + field.Name + i, element ), i ); continue; }
							GameObject item = Object( field.Name + i, component.gameObject, true, typeof( RectTransform ) );
							Component script = element == typeof( GameObject ) ? null : item.GetComponent( element ) ?? item.AddComponent( element );
							array.SetValue( element == typeof( GameObject ) ? (object)item : script, i );
							if( script != null && depth > 0 && element.Assembly == Game ) Fill( script, depth - 1 );
						}
						field.SetValue( component, array );
						continue;
					}
					// Unity's serializer never leaves a curve null: an unset one is given as a flat curve at 1 (no change).
					if( fieldType == typeof( AnimationCurve ) && ( field.IsPublic || field.IsDefined( typeof( SerializeField ) ) ) && field.GetValue( component ) == null )
						field.SetValue( component, new AnimationCurve( new Keyframe( 0f, 1f ), new Keyframe( 1f, 1f ) ) );
					// Nor a list: an unset one is given empty.
					if( fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof( List<> ) && serialized && !field.IsNotSerialized && field.GetValue( component ) == null )
						field.SetValue( component, Activator.CreateInstance( fieldType ) );
					bool placeable = fieldType == typeof( GameObject ) || typeof( Component ).IsAssignableFrom( fieldType ) && !fieldType.IsAbstract
						&& !typeof( Pelsara.Framework.UserInterface.Window ).IsAssignableFrom( fieldType );
					if( !serialized || !placeable || field.GetValue( component ) as UnityEngine.Object != null ) continue;
					GameObject child = Object( field.Name, component.gameObject, true, typeof( RectTransform ) );
					if( fieldType == typeof( GameObject ) ) { field.SetValue( component, child ); continue; }
					Component made = child.GetComponent( fieldType ) ?? child.AddComponent( fieldType );
					if( made is Renderer renderer ) renderer.sharedMaterial = new Material( Shader.Find( "Standard" ) );
					field.SetValue( component, made );
					if( depth > 0 && fieldType.Assembly == Game ) Fill( made, depth - 1 );
					Prefab( made, depth );
				}
		}

		GameObject prefabs;

		/// <summary>
		/// A SubPrefab's prefab, as the project's assets hold it: a blank object with the prefab's script and its content,
		/// kept under an inactive root out of play (Instantiate clones it under the SubPrefab).
		/// </summary>
		void Prefab( Component component, int depth )
		{
			Type type = component.GetType();
			while( type != null && !( type.IsGenericType && type.GetGenericTypeDefinition() == typeof( Pelsara.Framework.SubPrefab.SubPrefab<> ) ) ) type = type.BaseType;
			if( type == null ) return;
			Type prefabType = type.GetGenericArguments()[0];
			if( prefabType.IsAbstract || prefabType != typeof( GameObject ) && !typeof( Component ).IsAssignableFrom( prefabType ) ) return;
			if( prefabs == null ) prefabs = Object( "Prefabs", null, false );
			GameObject prefab = Object( prefabType.Name, prefabs, true, typeof( RectTransform ) );
			object value = prefab;
			if( prefabType != typeof( GameObject ) )
			{
				Component script = prefab.GetComponent( prefabType ) ?? prefab.AddComponent( prefabType );
				Fill( script, depth );
				value = script;
			}
			// The placeholder the fill made for the prefab field is no part of the scene (it would get the window's events).
			var placeholder = type.GetField( "prefab", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( component ) as UnityEngine.Object;
			GameObject placed = placeholder is Component c ? c.gameObject : placeholder as GameObject;
			if( placed != null && placed.transform.parent == component.transform ) UnityEngine.Object.DestroyImmediate( placed );
			Set( component, "prefab", value );
		}

		/// <summary>Loads the scene: the roots become active in order, each object as the scene keeps it.</summary>
		public void Activate()
		{
			foreach( var root in roots ) root.SetActive( activeSelf.Find( e => e.Key == root ).Value );
		}

		/// <summary>The object's scene path; a name that siblings before it share gets its index among them, as "item[2]".</summary>
		public static string Path( GameObject go )
		{
			Transform parent = go.transform.parent;
			if( parent == null ) return go.name;
			int index = 0;
			for( int i = 0; i < parent.childCount && parent.GetChild( i ) != go.transform; i++ )
				if( parent.GetChild( i ).name == go.name ) index++;
			return Path( parent.gameObject ) + "/" + go.name + ( index > 0 ? "[" + index + "]" : "" );
		}

		/// <summary>The object at a scene path such as "UI/Navigation/Play" or "UI/List/item[2]" (inactive ones too), or null.</summary>
		public static GameObject Find( string path )
		{
			string[] names = path.Split( '/' );
			foreach( var root in EngineLoop.SceneRoots() )
			{
				if( root.name != names[0] ) continue;
				Transform at = root.transform;
				for( int i = 1; i < names.Length && at != null; i++ ) at = Child( at, names[i] );
				if( at != null ) return at.gameObject;
			}
			return null;
		}

		static Transform Child( Transform parent, string name )
		{
			int index = 0, open = name.LastIndexOf( '[' );
			if( open > 0 && name.EndsWith( "]" ) && int.TryParse( name.Substring( open + 1, name.Length - open - 2 ), out index ) ) name = name.Substring( 0, open );
			for( int i = 0; i < parent.childCount; i++ )
				if( parent.GetChild( i ).name == name && index-- == 0 ) return parent.GetChild( i );
			return null;
		}
	}
}
