// Stand-in for FullSerializer (FullSerializer): fsSerializer turns objects into fsData and back through Newtonsoft.Json, with FullSerializer's member rules (public fields, [SerializeField] fields, public auto-properties; [NonSerialized] left out), reading into the member objects an instance already holds (a collection held is emptied and filled), enums by name, Unity's serialization callbacks, and the converter a type names with [fsObject( Converter = ... )].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace FullSerializer
{
	public struct fsResult
	{
		private bool success;
		private List<string> messages;

		public static readonly fsResult Success = new fsResult { success = true };

		public static fsResult Fail( string warning )
		{
			return new fsResult { success = false, messages = new List<string> { warning } };
		}

		public bool Succeeded { get { return success; } }

		public bool Failed { get { return !success; } }

		public IEnumerable<string> RawMessages { get { return messages ?? Enumerable.Empty<string>(); } }

		public string FormattedMessages { get { return string.Join( ",\n", RawMessages ); } }

		public Exception AsException
		{
			get
			{
				if( !Failed )
				{
					throw new Exception( "Only a failed result can be converted to an exception" );
				}
				return new Exception( FormattedMessages );
			}
		}

		public fsResult AssertSuccess()
		{
			if( Failed )
			{
				throw AsException;
			}
			return this;
		}
	}

	/// <summary>
	/// Turns values of one kind of type into fsData and back in place of the member rules.
	/// </summary>
	public abstract class fsBaseConverter
	{
		public abstract fsResult TrySerialize( object instance, out fsData serialized, Type storageType );

		public abstract fsResult TryDeserialize( fsData data, ref object instance, Type storageType );
	}

	/// <summary>
	/// Names the converter for a type and the types made from it.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class | AttributeTargets.Struct, Inherited = true )]
	public sealed class fsObjectAttribute : Attribute
	{
		public Type Converter;
	}

	public class fsSerializer
	{
		/// <summary>
		/// A reference loop makes Newtonsoft fail with an error here, where FullSerializer writes
		/// the repeated object once and points back to it with $id and $ref.
		/// </summary>
		private readonly JsonSerializer json = JsonSerializer.Create( new JsonSerializerSettings
		{
			ContractResolver = new MemberRules(),
			TypeNameHandling = TypeNameHandling.Auto,
			ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
			ObjectCreationHandling = ObjectCreationHandling.Reuse,
			DateParseHandling = DateParseHandling.None,
			Converters = { new StringEnumConverter() },
		} );

		public fsResult TrySerialize<T>( T instance, out fsData data )
		{
			return TrySerialize( typeof( T ), instance, out data );
		}

		public fsResult TrySerialize( Type storageType, object instance, out fsData data )
		{
			data = null;
			try
			{
				using( var writer = new JTokenWriter() )
				{
					// $type holds Newtonsoft's type name with its assembly, where FullSerializer
					// writes the full type name alone, so the two formats differ there.
					json.Serialize( writer, instance, storageType );
					data = fsData.FromToken( writer.Token );
				}
				return fsResult.Success;
			}
			catch( Exception ex )
			{
				return fsResult.Fail( ex.Message );
			}
		}

		/// <summary>
		/// Fills the given instance when there is one and the data is an object of no other stored
		/// type; otherwise makes a new instance.
		/// </summary>
		public fsResult TryDeserialize<T>( fsData data, ref T instance )
		{
			try
			{
				JToken token = data.ToToken();
				if( instance != null && !typeof( T ).IsValueType && token.Type == JTokenType.Object && token["$type"] == null )
				{
					json.Populate( token.CreateReader(), instance );
				}
				else
				{
					instance = (T)json.Deserialize( token.CreateReader(), typeof( T ) );
				}
				return fsResult.Success;
			}
			catch( Exception ex )
			{
				return fsResult.Fail( ex.Message );
			}
		}

		private class MemberRules : DefaultContractResolver
		{
			private static bool Named( MemberInfo member, params string[] attributeNames )
			{
				return member.GetCustomAttributes( true ).Any( a => attributeNames.Contains( a.GetType().Name ) );
			}

			protected override IList<JsonProperty> CreateProperties( Type type, MemberSerialization memberSerialization )
			{
				var properties = new List<JsonProperty>();
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

				for( Type t = type; t != null && t != typeof( object ); t = t.BaseType )
				{
					var members = new List<MemberInfo>();
					foreach( FieldInfo field in t.GetFields( flags ) )
					{
						if( !field.IsDefined( typeof( NonSerializedAttribute ), false ) && !field.Name.Contains( "<" ) && !Named( field, "fsIgnoreAttribute" )
							&& ( field.IsPublic || Named( field, "SerializeField", "fsPropertyAttribute" ) ) )
						{
							members.Add( field );
						}
					}
					foreach( PropertyInfo property in t.GetProperties( flags ) )
					{
						if( property.GetIndexParameters().Length > 0 || !property.CanRead || !property.CanWrite || Named( property, "fsIgnoreAttribute" ) )
						{
							continue;
						}
						bool isAuto = t.GetField( "<" + property.Name + ">k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic ) != null;
						if( Named( property, "SerializeField", "fsPropertyAttribute" ) || ( isAuto && property.GetMethod.IsPublic ) )
						{
							members.Add( property );
						}
					}

					foreach( MemberInfo member in members )
					{
						JsonProperty property = CreateProperty( member, memberSerialization );
						if( properties.Any( p => p.PropertyName == property.PropertyName ) )
						{
							continue;
						}
						property.Readable = true;
						property.Writable = true;
						properties.Add( property );
					}
				}

				return properties;
			}

			internal static fsBaseConverter ConverterFor( Type type )
			{
				var attribute = type == null ? null : (fsObjectAttribute)Attribute.GetCustomAttribute( type, typeof( fsObjectAttribute ), true );
				return attribute != null && attribute.Converter != null ? (fsBaseConverter)Activator.CreateInstance( attribute.Converter, true ) : null;
			}

			protected override JsonConverter ResolveContractConverter( Type objectType )
			{
				fsBaseConverter converter = ConverterFor( objectType );
				return converter != null ? new ConverterAdapter( converter ) : base.ResolveContractConverter( objectType );
			}

			/// <summary>
			/// A dictionary whose keys have a converter is an object named by the keys' converted strings.
			/// </summary>
			protected override JsonDictionaryContract CreateDictionaryContract( Type objectType )
			{
				JsonDictionaryContract contract = base.CreateDictionaryContract( objectType );
				fsBaseConverter converter = ConverterFor( contract.DictionaryKeyType );
				if( converter != null && contract.Converter == null )
				{
					contract.Converter = new KeyConverterAdapter( converter, contract.DictionaryKeyType, contract.DictionaryValueType );
				}
				return contract;
			}

			/// <summary>
			/// A collection the instance already holds is emptied before the data fills it.
			/// </summary>
			protected override JsonContract CreateContract( Type objectType )
			{
				JsonContract contract = base.CreateContract( objectType );
				MethodInfo clear = objectType.GetMethod( "Clear", Type.EmptyTypes );
				if( ( contract is JsonArrayContract || contract is JsonDictionaryContract ) && !objectType.IsArray && clear != null )
				{
					contract.OnDeserializingCallbacks.Add( ( o, context ) => clear.Invoke( o, null ) );
				}
				return contract;
			}

			protected override JsonObjectContract CreateObjectContract( Type objectType )
			{
				JsonObjectContract contract = base.CreateObjectContract( objectType );

				if( typeof( UnityEngine.ISerializationCallbackReceiver ).IsAssignableFrom( objectType ) )
				{
					contract.OnSerializingCallbacks.Add( ( o, context ) => ( (UnityEngine.ISerializationCallbackReceiver)o ).OnBeforeSerialize() );
					contract.OnDeserializedCallbacks.Add( ( o, context ) => ( (UnityEngine.ISerializationCallbackReceiver)o ).OnAfterDeserialize() );
				}
				// A type with no parameterless constructor is made uninitialized, no constructor run, as FullSerializer does.
				if( !objectType.IsAbstract && !objectType.IsValueType && objectType.GetConstructor( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null ) == null )
				{
					contract.OverrideCreator = null;
					contract.DefaultCreator = () => System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject( objectType );
				}

				return contract;
			}
		}

		private class ConverterAdapter : JsonConverter
		{
			private readonly fsBaseConverter converter;

			public ConverterAdapter( fsBaseConverter converter )
			{
				this.converter = converter;
			}

			public override bool CanConvert( Type objectType )
			{
				return true;
			}

			public override void WriteJson( JsonWriter writer, object value, JsonSerializer serializer )
			{
				fsData data;
				converter.TrySerialize( value, out data, value.GetType() ).AssertSuccess();
				data.ToToken().WriteTo( writer );
			}

			public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer )
			{
				JToken token = JToken.Load( reader );
				if( token.Type == JTokenType.Null )
				{
					return null;
				}
				object instance = existingValue;
				converter.TryDeserialize( fsData.FromToken( token ), ref instance, objectType ).AssertSuccess();
				return instance;
			}
		}

		private class KeyConverterAdapter : JsonConverter
		{
			private readonly fsBaseConverter converter;
			private readonly Type keyType;
			private readonly Type valueType;

			public KeyConverterAdapter( fsBaseConverter converter, Type keyType, Type valueType )
			{
				this.converter = converter;
				this.keyType = keyType;
				this.valueType = valueType;
			}

			public override bool CanConvert( Type objectType )
			{
				return true;
			}

			public override void WriteJson( JsonWriter writer, object value, JsonSerializer serializer )
			{
				writer.WriteStartObject();
				foreach( System.Collections.DictionaryEntry entry in (System.Collections.IDictionary)value )
				{
					fsData key;
					converter.TrySerialize( entry.Key, out key, keyType ).AssertSuccess();
					writer.WritePropertyName( key.AsString );
					serializer.Serialize( writer, entry.Value, valueType );
				}
				writer.WriteEndObject();
			}

			public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer )
			{
				JToken token = JToken.Load( reader );
				if( token.Type == JTokenType.Null )
				{
					return null;
				}
				var dictionary = (System.Collections.IDictionary)existingValue ?? (System.Collections.IDictionary)Activator.CreateInstance( objectType );
				dictionary.Clear();
				foreach( JProperty property in ( (JObject)token ).Properties() )
				{
					object key = null;
					converter.TryDeserialize( new fsData( property.Name ), ref key, keyType ).AssertSuccess();
					dictionary[key] = property.Value.ToObject( valueType, serializer );
				}
				return dictionary;
			}
		}
	}
}
