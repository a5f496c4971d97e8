// Stand-in for Unity (UnityEngine): JsonUtility, JSON of an object's serialized fields (Unity's field rules; the JSON
// work is Newtonsoft.Json's).
using System;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static T FromJson<T>( string json ) { return (T)FromJson( json, typeof( T ) ); }
		public static object FromJson( string json, Type type )
		{
			if( string.IsNullOrEmpty( json ) ) return null;
			if( typeof( Object ).IsAssignableFrom( type ) ) throw new ArgumentException( "Cannot deserialize JSON to new instances of type '" + type.Name + ".'" );
			var target = SerializedFields.New( type );
			FromJsonOverwrite( json, ref target );
			return target;
		}
		public static void FromJsonOverwrite( string json, object objectToOverwrite ) { FromJsonOverwrite( json, ref objectToOverwrite ); }
		static void FromJsonOverwrite( string json, ref object target )
		{
			// An empty string reaches JObject.Parse here and throws, whereas Unity's
			// FromJsonOverwrite returns with the object unchanged. A null target is not checked
			// here, whereas Unity throws ArgumentNullException.
			SerializedFields.ReadFields( target, JObject.Parse( json ), ( path, type ) => null );
		}
		public static string ToJson( object obj ) { return ToJson( obj, false ); }
		public static string ToJson( object obj, bool prettyPrint )
		{
			if( obj == null ) return "";
			return ToToken( obj, 0 ).ToString( prettyPrint ? Formatting.Indented : Formatting.None );
		}

		static JToken ToToken( object value, int depth )
		{
			if( value == null ) return JValue.CreateNull();
			if( value is Object o ) return new JObject { ["instanceID"] = o ? o.GetInstanceID() : 0 };
			var type = value.GetType();
			if( type.IsEnum ) return new JValue( Convert.ToInt64( value ) );
			if( type.IsPrimitive || value is string ) return new JValue( value );
			if( value is IList list )
			{
				var array = new JArray();
				foreach( var item in list ) array.Add( ToToken( item, depth + 1 ) );
				return array;
			}
			var json = new JObject();
			if( depth > 10 ) return json;
			foreach( var f in SerializedFields.Fields( type ) ) json[f.Name] = ToToken( f.GetValue( value ), depth + 1 );
			return json;
		}
	}
}
