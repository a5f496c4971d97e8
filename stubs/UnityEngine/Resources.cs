// Stand-in for Unity (UnityEngine): Resources, loading assets from the Resources/ folder at the repo root (found by
// walking up from the current directory, then from this assembly's folder; Resources.RootFolder sets it).
// Convention for Resources/<path>:
//   <path>.asset.json  a ScriptableObject: a JSON object of its serialized fields plus "$type" (the full type name,
//                      looked up in every loaded assembly). A field referring to a UnityEngine.Object (another asset,
//                      Sprite, Texture, AudioClip...) holds that asset's Resources path; nested [Serializable] classes,
//                      lists, arrays and enums (name or number) are plain JSON; Vector3/Color/... as {"x":..}/{"r":..}.
//   <path>.txt|.csv|.json|.bytes|.xml  a TextAsset (text and bytes of the file).
//   art (Sprite, Texture, Texture2D, AudioClip, Material, Font, RuntimeAnimatorController...) is not on disk: asking for
//                      one gives a blank placeholder object named after the path.
//   prefabs: a GameObject can't be read from disk; the host builds it in code and calls Resources.Register(path, go)
//                      (which turns the GameObject into a prefab asset: inactive, outside the scene; Instantiate clones it).
// A path loads once: later loads give the same object until UnloadAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] s_TextExtensions = { ".txt", ".csv", ".json", ".bytes", ".xml", ".html", ".htm", ".yaml" };
		static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();
		static readonly Dictionary<string, List<Object>> s_Loaded = new Dictionary<string, List<Object>>();
		static string s_Root;

		public static string RootFolder
		{
			get
			{
				if( s_Root == null ) s_Root = FindRoot( Directory.GetCurrentDirectory() ) ?? FindRoot( Path.GetDirectoryName( typeof( Resources ).Assembly.Location ) );
				return s_Root;
			}
			set { s_Root = value; s_Loaded.Clear(); }
		}

		static string FindRoot( string from )
		{
			for( var dir = string.IsNullOrEmpty( from ) ? null : new DirectoryInfo( from ); dir != null; dir = dir.Parent )
			{
				string candidate = Path.Combine( dir.FullName, "Resources" );
				if( Directory.Exists( candidate ) ) return candidate;
			}
			return null;
		}

		// Registers an asset built in code (a prefab GameObject, a ScriptableObject, a Sprite...) under a Resources path.
		// Register a prefab right after `new GameObject( name )`, before adding its components: a prefab never comes
		// alive (no Awake, no Update), only its clones do.
		public static void Register( string path, Object asset )
		{
			if( asset is GameObject go )
			{
				bool wasActive = go.activeInHierarchy;
				go.m_IsAsset = true;
				EngineLoop.HierarchyActivationChanged( go, wasActive );
			}
			s_Registered[Normalize( path )] = asset;
		}

		public static Object Load( string path ) { return Load( path, typeof( Object ) ); }
		public static T Load<T>( string path ) where T : Object { return (T)Load( path, typeof( T ) ); }
		public static Object Load( string path, Type systemTypeInstance )
		{
			path = Normalize( path );
			if( s_Registered.TryGetValue( path, out var registered ) && registered )
			{
				if( systemTypeInstance.IsInstanceOfType( registered ) ) return registered;
				if( registered is GameObject prefab && typeof( Component ).IsAssignableFrom( systemTypeInstance ) ) return prefab.GetComponent( systemTypeInstance );
			}
			if( s_Loaded.TryGetValue( path, out var assets ) )
				foreach( var asset in assets ) if( asset && systemTypeInstance.IsInstanceOfType( asset ) ) return asset;
			var loaded = LoadFromDisk( path, systemTypeInstance );
			if( loaded != null ) Remember( path, loaded );
			return loaded;
		}

		public static T[] LoadAll<T>( string path ) where T : Object { return LoadAll( path, typeof( T ) ).Cast<T>().ToArray(); }
		public static Object[] LoadAll( string path ) { return LoadAll( path, typeof( Object ) ); }
		public static Object[] LoadAll( string path, Type systemTypeInstance )
		{
			path = Normalize( path );
			var found = new List<Object>();
			var names = new SortedSet<string>( StringComparer.Ordinal );
			foreach( var key in s_Registered.Keys ) if( key == path || key.StartsWith( path.Length > 0 ? path + "/" : "" ) ) names.Add( key );
			string folder = RootFolder != null ? Path.Combine( RootFolder, path ) : null;
			if( folder != null && Directory.Exists( folder ) )
				foreach( var file in Directory.GetFiles( folder, "*", SearchOption.AllDirectories ) )
					names.Add( Normalize( Path.GetRelativePath( RootFolder, StripExtension( file ) ) ) );
			foreach( var name in names )
			{
				var asset = Load( name, systemTypeInstance );
				if( asset != null ) found.Add( asset );
			}
			return found.ToArray();
		}

		public static ResourceRequest LoadAsync( string path ) { return LoadAsync( path, typeof( Object ) ); }
		public static ResourceRequest LoadAsync<T>( string path ) where T : Object { return LoadAsync( path, typeof( T ) ); }
		public static ResourceRequest LoadAsync( string path, Type type )
		{
			var request = new ResourceRequest { m_Asset = Load( path, type ) };
			request.Complete();
			return request;
		}

		public static void UnloadAsset( Object assetToUnload )
		{
			if( assetToUnload is GameObject || assetToUnload is Component )
				throw new ArgumentException( "UnloadAsset may only be used on individual assets and can not be used on GameObject's / Components or AssetBundles" );
			foreach( var assets in s_Loaded.Values ) assets.Remove( assetToUnload );
		}
		// Unity unloads only the assets nothing references, so a loaded asset still in use is the one a later Load gives;
		// the stand-in can't see references and keeps every loaded asset (no memory to free).
		public static AsyncOperation UnloadUnusedAssets()
		{
			var operation = new AsyncOperation();
			operation.Complete();
			return operation;
		}

		internal static void ResetRegistrations()
		{
			s_Registered.Clear();
			s_Loaded.Clear();
		}

		// ---- reading ----

		static string Normalize( string path ) { return ( path ?? "" ).Replace( '\\', '/' ).Trim( '/' ); }
		static string StripExtension( string file )
		{
			if( file.EndsWith( ".asset.json", StringComparison.OrdinalIgnoreCase ) ) return file.Substring( 0, file.Length - ".asset.json".Length );
			return Path.Combine( Path.GetDirectoryName( file ), Path.GetFileNameWithoutExtension( file ) );
		}
		static void Remember( string path, Object asset )
		{
			if( !s_Loaded.TryGetValue( path, out var assets ) ) s_Loaded[path] = assets = new List<Object>();
			if( !assets.Contains( asset ) ) assets.Add( asset );
		}

		static Object LoadFromDisk( string path, Type type )
		{
			string file = RootFolder != null ? Resolve( path ) : null;
			if( file != null && ( type == typeof( Object ) || typeof( ScriptableObject ).IsAssignableFrom( type ) ) && File.Exists( file + ".asset.json" ) )
			{
				var asset = ReadScriptableObject( file + ".asset.json", path );
				if( asset != null && type.IsInstanceOfType( asset ) ) return asset;
			}
			if( file != null && type.IsAssignableFrom( typeof( TextAsset ) ) )
				foreach( var extension in s_TextExtensions )
					if( File.Exists( file + extension ) )
						return new TextAsset( File.ReadAllBytes( file + extension ) ) { name = Path.GetFileName( path ) };
			if( IsArt( type ) ) return Placeholder( type, path );
			return null;
		}

		// The file path without its extension; folder and file names match regardless of case, as in Unity.
		static string Resolve( string path )
		{
			string dir = RootFolder;
			string[] parts = path.Split( '/' );
			for( int i = 0; i < parts.Length - 1; i++ )
			{
				string exact = Path.Combine( dir, parts[i] );
				if( Directory.Exists( exact ) ) { dir = exact; continue; }
				if( !Directory.Exists( dir ) ) return exact;
				dir = Directory.GetDirectories( dir ).FirstOrDefault( d => string.Equals( Path.GetFileName( d ), parts[i], StringComparison.OrdinalIgnoreCase ) ) ?? exact;
			}
			string name = parts[parts.Length - 1];
			if( !Directory.Exists( dir ) ) return Path.Combine( dir, name );
			foreach( var f in Directory.GetFiles( dir ) )
			{
				string stripped = Path.GetFileName( StripExtension( f ) );
				if( stripped == name ) return Path.Combine( dir, stripped );
			}
			foreach( var f in Directory.GetFiles( dir ) )
			{
				string stripped = Path.GetFileName( StripExtension( f ) );
				if( string.Equals( stripped, name, StringComparison.OrdinalIgnoreCase ) ) return Path.Combine( dir, stripped );
			}
			return Path.Combine( dir, name );
		}

		static bool IsArt( Type type )
		{
			return type == typeof( Sprite ) || typeof( Texture ).IsAssignableFrom( type ) || type == typeof( AudioClip )
				|| type == typeof( Material ) || type == typeof( Font ) || type == typeof( RuntimeAnimatorController )
				|| type == typeof( AnimationClip ) || type == typeof( Mesh ) || type == typeof( Shader );
		}

		// A blank stand-in for art that isn't on disk, named after its path.
		internal static Object Placeholder( Type type, string path )
		{
			string name = Path.GetFileName( path );
			Object art;
			if( type == typeof( Sprite ) ) art = Sprite.Create( new Texture2D( 4, 4 ) { name = name }, new Rect( 0f, 0f, 4f, 4f ), new Vector2( 0.5f, 0.5f ) );
			else if( type == typeof( Texture ) || type == typeof( Texture2D ) ) art = new Texture2D( 4, 4 );
			else if( type == typeof( Material ) ) art = new Material( Shader.Find( "Standard" ) );
			else if( type == typeof( Shader ) ) art = Shader.Find( name );
			else art = (Object)SerializedFields.New( type );
			art.name = name;
			return art;
		}

		static ScriptableObject ReadScriptableObject( string file, string path )
		{
			var json = JObject.Parse( File.ReadAllText( file ) );
			var type = FindType( (string)json["$type"] );
			if( type == null || !typeof( ScriptableObject ).IsAssignableFrom( type ) )
			{
				Debug.LogError( "Resources: " + file + " names no ScriptableObject type in \"$type\"" );
				return null;
			}
			var asset = (ScriptableObject)SerializedFields.New( type );
			asset.name = Path.GetFileName( path );
			Remember( path, asset );   // a reference back to itself finds it
			SerializedFields.ReadFields( asset, json, LoadReference );
			if( asset is ISerializationCallbackReceiver receiver ) receiver.OnAfterDeserialize();
			ScriptableObject.Awaken( asset );
			return asset;
		}

		static Object LoadReference( string path, Type type )
		{
			if( string.IsNullOrEmpty( path ) ) return null;
			var asset = Load( path, type );
			if( asset == null && type != typeof( GameObject ) && !typeof( Component ).IsAssignableFrom( type ) && !typeof( ScriptableObject ).IsAssignableFrom( type ) )
				asset = Placeholder( type, path );
			if( asset == null ) Debug.LogWarning( "Resources: no asset at " + path + " for a " + type.Name + " field" );
			return asset;
		}

		internal static Type FindType( string name )
		{
			if( string.IsNullOrEmpty( name ) ) return null;
			foreach( var assembly in AppDomain.CurrentDomain.GetAssemblies() )
			{
				var type = assembly.GetType( name, false );
				if( type != null ) return type;
			}
			foreach( var assembly in AppDomain.CurrentDomain.GetAssemblies() )
			{
				Type[] types;
				try { types = assembly.GetTypes(); } catch( ReflectionTypeLoadException e ) { types = e.Types.Where( t => t != null ).ToArray(); }
				foreach( var type in types ) if( type.Name == name ) return type;
			}
			return null;
		}
	}
}
