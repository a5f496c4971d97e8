// Stand-in for Unity (UnityEngine): the serialized-field rules Unity's serializer follows, used by Instantiate
// (copying a component's or ScriptableObject's fields) and by Resources (reading an asset's fields from JSON).
// Serialized: public fields and [SerializeField] ones of the class chain, not static, const, readonly or
// [NonSerialized], of a serializable type (primitives, string, enums, UnityEngine.Object references, Unity's
// structs, [Serializable] classes and structs, arrays and List<T> of those). Stand-in classes of this assembly
// keep their state in private fields: all their instance fields count, but for [NonSerialized] ones (mark so the
// runtime-only state a clone must not share, e.g. listeners added in code), readonly ones and delegates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	internal static class SerializedFields
	{
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
		static readonly Assembly s_StandIn = typeof( Object ).Assembly;
		static readonly HashSet<Type> s_CoreBases = new HashSet<Type> {
			typeof( Object ), typeof( Component ), typeof( Behaviour ), typeof( MonoBehaviour ), typeof( ScriptableObject ),
			typeof( Transform ), typeof( RectTransform ), typeof( GameObject ) };

		public static FieldInfo[] Fields( Type type )
		{
			lock( s_Fields )
			{
				if( s_Fields.TryGetValue( type, out var cached ) ) return cached;
				var list = new List<FieldInfo>();
				for( var t = type; t != null && t != typeof( object ) && !s_CoreBases.Contains( t ); t = t.BaseType )
					foreach( var f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
						if( IsSerialized( f, t.Assembly == s_StandIn ) ) list.Add( f );
				return s_Fields[type] = list.ToArray();
			}
		}

		static bool IsSerialized( FieldInfo f, bool standIn )
		{
			if( f.IsInitOnly || f.IsLiteral || f.IsDefined( typeof( NonSerializedAttribute ), false ) ) return false;
			if( typeof( Delegate ).IsAssignableFrom( f.FieldType ) ) return false;
			if( standIn ) return true;
			if( !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null ) return false;
			if( f.GetCustomAttribute<CompilerGeneratedAttribute>() != null && f.GetCustomAttribute<SerializeField>() == null ) return false;
			return IsSerializableType( f.FieldType );
		}

		public static bool IsSerializableType( Type t )
		{
			if( t.IsPrimitive || t.IsEnum || t == typeof( string ) || typeof( Object ).IsAssignableFrom( t ) ) return true;
			if( typeof( Delegate ).IsAssignableFrom( t ) ) return false;
			if( t.IsArray ) return t.GetArrayRank() == 1 && IsSerializableType( t.GetElementType() );
			if( t.IsGenericType && t.GetGenericTypeDefinition() == typeof( List<> ) ) return IsSerializableType( t.GetGenericArguments()[0] );
			if( t.IsAbstract || t.IsInterface || t.IsGenericTypeDefinition ) return false;
			if( t.Assembly == typeof( object ).Assembly ) return false;   // DateTime, HashSet<T>, object...: not Unity's
			if( t.Assembly == s_StandIn ) return true;
			return t.IsDefined( typeof( SerializableAttribute ), false ) && !typeof( IDictionary ).IsAssignableFrom( t );
		}

		static bool IsPlainValue( Type t ) { return t.IsPrimitive || t.IsEnum || t == typeof( string ) || t == typeof( decimal ); }

		// ---- copying (Instantiate) ----

		// Copies the serialized fields of source into target; UnityEngine.Object references found in map are remapped.
		public static void CopyFields( object source, object target, Dictionary<Object, Object> map )
		{
			foreach( var f in Fields( source.GetType() ) )
				f.SetValue( target, CopyValue( f.GetValue( source ), f.FieldType, map, 0 ) );
		}

		static object CopyValue( object value, Type declared, Dictionary<Object, Object> map, int depth )
		{
			if( value == null ) return null;
			if( value is Object o )
			{
				if( !o ) return null;
				return map != null && map.TryGetValue( o, out var clone ) ? clone : o;
			}
			var type = value.GetType();
			if( IsPlainValue( type ) ) return value;
			if( depth > 10 ) return null;
			if( value is Array array )
			{
				var element = type.GetElementType();
				var copy = Array.CreateInstance( element, array.Length );
				for( int i = 0; i < array.Length; i++ ) copy.SetValue( CopyValue( array.GetValue( i ), element, map, depth + 1 ), i );
				return copy;
			}
			if( type.IsGenericType && type.GetGenericTypeDefinition() == typeof( List<> ) )
			{
				var element = type.GetGenericArguments()[0];
				var copy = (IList)Activator.CreateInstance( type );
				foreach( var item in (IList)value ) copy.Add( CopyValue( item, element, map, depth + 1 ) );
				return copy;
			}
			if( !IsSerializableType( type ) ) return value;
			var result = type.IsValueType ? value : RuntimeHelpers.GetUninitializedObject( type );
			if( !type.IsValueType ) RunConstructor( result );
			foreach( var f in Fields( type ) ) f.SetValue( result, CopyValue( f.GetValue( value ), f.FieldType, map, depth + 1 ) );
			return result;
		}

		static void RunConstructor( object instance )
		{
			var ctor = instance.GetType().GetConstructor( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null );
			ctor?.Invoke( instance, null );
		}

		public static object New( Type type )
		{
			if( type.IsValueType ) return Activator.CreateInstance( type );
			var instance = RuntimeHelpers.GetUninitializedObject( type );
			RunConstructor( instance );
			return instance;
		}

		// ---- reading JSON (Resources) ----

		// Sets the serialized fields of target from a JSON object (field names, or their FormerlySerializedAs names).
		public static void ReadFields( object target, JObject json, Func<string, Type, Object> loadReference )
		{
			foreach( var f in Fields( target.GetType() ) )
			{
				var token = json[f.Name];
				if( token == null )
					foreach( var former in f.GetCustomAttributes<UnityEngine.Serialization.FormerlySerializedAsAttribute>() )
						if( ( token = json[former.oldName] ) != null ) break;
				if( token == null ) continue;
				f.SetValue( target, ReadValue( token, f.FieldType, loadReference ) );
			}
		}

		public static object ReadValue( JToken token, Type type, Func<string, Type, Object> loadReference )
		{
			if( token == null || token.Type == JTokenType.Null ) return type.IsValueType ? Activator.CreateInstance( type ) : null;
			if( typeof( Object ).IsAssignableFrom( type ) ) return loadReference( token.Type == JTokenType.String ? (string)token : null, type );
			if( type.IsEnum ) return token.Type == JTokenType.String ? Enum.Parse( type, (string)token, true ) : Enum.ToObject( type, (long)token );
			if( IsPlainValue( type ) ) return token.ToObject( type );
			if( type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof( List<> ) )
			{
				var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				var items = new List<object>();
				foreach( var item in (JArray)token ) items.Add( ReadValue( item, element, loadReference ) );
				if( type.IsArray )
				{
					var array = Array.CreateInstance( element, items.Count );
					for( int i = 0; i < items.Count; i++ ) array.SetValue( items[i], i );
					return array;
				}
				var list = (IList)Activator.CreateInstance( type );
				foreach( var item in items ) list.Add( item );
				return list;
			}
			if( type == typeof( Rect ) )
				return new Rect( (float?)token["x"] ?? 0f, (float?)token["y"] ?? 0f, (float?)token["width"] ?? 0f, (float?)token["height"] ?? 0f );
			if( type.Assembly == s_StandIn && type.IsValueType ) return token.ToObject( type );
			var result = New( type );
			if( token is JObject obj ) ReadFields( result, obj, loadReference );
			return result;
		}
	}
}
