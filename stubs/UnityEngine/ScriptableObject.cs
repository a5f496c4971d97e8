// Stand-in for Unity (UnityEngine): ScriptableObject, a data asset: CreateInstance calls Awake and OnEnable.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance( typeof( T ) ); }
		public static ScriptableObject CreateInstance( Type type )
		{
			var instance = (ScriptableObject)SerializedFields.New( type );
			Awaken( instance );
			return instance;
		}
		public static ScriptableObject CreateInstance( string className )
		{
			var type = Resources.FindType( className );
			return type != null ? CreateInstance( type ) : null;
		}

		internal static void Awaken( ScriptableObject instance )
		{
			EngineLoop.Send( instance, "Awake" );
			EngineLoop.Send( instance, "OnEnable" );
		}
	}
}
