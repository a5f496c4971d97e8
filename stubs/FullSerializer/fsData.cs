// Stand-in for FullSerializer (FullSerializer): a small replacement that hands the JSON work to Newtonsoft.Json; fsData is a JSON value, fsJsonParser/fsJsonPrinter read and write it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
	/// <summary>
	/// One JSON value: null, bool, number, string, object (AsDictionary) or array (AsList).
	/// </summary>
	public sealed class fsData
	{
		private readonly object value;

		public fsData() { }

		public fsData( bool value ) { this.value = value; }

		public fsData( double value ) { this.value = value; }

		public fsData( long value ) { this.value = value; }

		public fsData( string value ) { this.value = value; }

		public fsData( Dictionary<string, fsData> dict ) { value = dict; }

		public fsData( List<fsData> list ) { value = list; }

		public static fsData CreateDictionary()
		{
			return new fsData( new Dictionary<string, fsData>( StringComparer.Ordinal ) );
		}

		public static fsData CreateList()
		{
			return new fsData( new List<fsData>() );
		}

		public bool IsNull { get { return value == null; } }
		public bool IsDictionary { get { return value is Dictionary<string, fsData>; } }
		public bool IsList { get { return value is List<fsData>; } }
		public bool IsString { get { return value is string; } }

		public Dictionary<string, fsData> AsDictionary { get { return Cast<Dictionary<string, fsData>>(); } }
		public List<fsData> AsList { get { return Cast<List<fsData>>(); } }
		public string AsString { get { return Cast<string>(); } }
		public bool AsBool { get { return Cast<bool>(); } }
		/// <summary>
		/// A double truncates toward zero here (2.9 gives 2), and AsDouble accepts a long;
		/// FullSerializer's fsData throws on either mismatch.
		/// </summary>
		public long AsInt64 { get { return value is double ? (long)(double)value : Cast<long>(); } }
		public double AsDouble { get { return value is long ? (long)value : Cast<double>(); } }

		private T Cast<T>()
		{
			if( value is T )
			{
				return (T)value;
			}

			throw new InvalidCastException( "Unable to cast <" + this + "> to " + typeof( T ).Name );
		}

		public override string ToString()
		{
			return fsJsonPrinter.CompressedJson( this );
		}

		internal JToken ToToken()
		{
			if( value == null ) return JValue.CreateNull();
			if( IsDictionary ) return new JObject( AsDictionary.Select( pair => new JProperty( pair.Key, pair.Value == null ? JValue.CreateNull() : pair.Value.ToToken() ) ) );
			if( IsList ) return new JArray( AsList.Select( item => item == null ? JValue.CreateNull() : item.ToToken() ) );
			return new JValue( value );
		}

		internal static fsData FromToken( JToken token )
		{
			switch( token.Type )
			{
				case JTokenType.Object:
					var dict = CreateDictionary();
					foreach( JProperty property in ( (JObject)token ).Properties() )
					{
						dict.AsDictionary[property.Name] = FromToken( property.Value );
					}
					return dict;
				case JTokenType.Array:
					return new fsData( token.Select( FromToken ).ToList() );
				case JTokenType.Boolean:
					return new fsData( (bool)token );
				case JTokenType.Integer:
					return new fsData( (long)token );
				case JTokenType.Float:
					return new fsData( (double)token );
				case JTokenType.Date:
					// Round-trippable (ISO 8601, to the tick, with the kind), as FullSerializer writes dates.
					var date = ( (JValue)token ).Value;
					return new fsData( date is DateTimeOffset ? ( (DateTimeOffset)date ).ToString( "o", CultureInfo.InvariantCulture ) : ( (DateTime)date ).ToString( "o", CultureInfo.InvariantCulture ) );
				case JTokenType.Null:
				case JTokenType.Undefined:
					return new fsData();
				default:
					return new fsData( (string)token );
			}
		}
	}

	public static class fsJsonParser
	{
		public static fsResult Parse( string input, out fsData data )
		{
			data = null;

			if( string.IsNullOrEmpty( input ) )
			{
				return fsResult.Fail( "No input" );
			}

			try
			{
				using( var reader = new JsonTextReader( new System.IO.StringReader( input ) ) { DateParseHandling = DateParseHandling.None } )
				{
					data = fsData.FromToken( JToken.ReadFrom( reader ) );
				}
				return fsResult.Success;
			}
			catch( JsonException ex )
			{
				return fsResult.Fail( ex.Message );
			}
		}
	}

	public static class fsJsonPrinter
	{
		public static string CompressedJson( fsData data )
		{
			return data.ToToken().ToString( Formatting.None );
		}

		public static string PrettyJson( fsData data )
		{
			return data.ToToken().ToString( Formatting.Indented );
		}
	}
}
