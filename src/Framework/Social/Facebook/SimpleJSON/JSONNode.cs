/*
 * Parses JSON text into a tree of JSONClass objects, JSONArray arrays and JSONData leaves by
 * recursive descent. One index is shared by ref: each parse step reads from it and leaves it just
 * past what it consumed. Parse requires the whole text to be one value followed only by
 * whitespace. Leaves keep their source text, and numbers and bools are converted only when read,
 * for example through AsLong. Malformed input throws FormatException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Pelsara.Framework.Social.Facebook.SimpleJSON
{
	/// <summary>
	/// A parsed JSON value. Reading a missing key gives null rather than throwing, as does a JSON null,
	/// and AsLong of a value that is not a number gives 0.
	/// </summary>
	public abstract class JSONNode
	{
		/// <summary>
		/// The base returns null for every key, so indexing an array or a leaf gives null instead
		/// of throwing. Only JSONClass overrides this.
		/// </summary>
		public virtual JSONNode this[ string key ] { get { return null; } }

		public virtual IEnumerable<JSONNode> Children { get { yield break; } }

		/// <summary>
		/// The text of a string, number or bool value; empty for objects and arrays.
		/// </summary>
		public virtual string Value { get { return string.Empty; } }

		/// <summary>
		/// Only integer text parses. For example "42" gives 42, but "4.2", "1e3", "true" and values
		/// outside the long range give 0.
		/// </summary>
		public long AsLong { get { long v; return long.TryParse( Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v ) ? v : 0; } }

		public static JSONNode Parse( string json )
		{
			int index = 0;
			JSONNode node = ParseValue( json, ref index );
			SkipWhitespace( json, ref index );
			// For example "{} x": the value ends at 2, whitespace is skipped to 3, and since the
			// length is 4 this throws.
			if ( index != json.Length )
			{
				throw new FormatException( "Unexpected text after JSON value at " + index );
			}
			return node;
		}

		static void SkipWhitespace( string json, ref int index )
		{
			while ( index < json.Length && char.IsWhiteSpace( json[index] ) )
			{
				index++;
			}
		}

		static JSONNode ParseValue( string json, ref int index )
		{
			SkipWhitespace( json, ref index );
			if ( index >= json.Length )
			{
				throw new FormatException( "Unexpected end of JSON" );
			}

			char c = json[index];
			if ( c == '{' )
			{
				JSONClass obj = new JSONClass();
				index++;
				SkipWhitespace( json, ref index );
				// The empty object is handled before the loop because the loop needs a key. After
				// a comma, '}' throws "Expected a key", so a trailing comma is rejected.
				if ( index < json.Length && json[index] == '}' )
				{
					index++;
					return obj;
				}
				while ( true )
				{
					SkipWhitespace( json, ref index );
					if ( index >= json.Length || json[index] != '"' )
					{
						throw new FormatException( "Expected a key at " + index );
					}
					string key = ParseString( json, ref index );
					SkipWhitespace( json, ref index );
					Expect( json, ref index, ':' );
					// Add keeps only the last value of a repeated key, in the way JSONClass.Add
					// shows.
					obj.Add( key, ParseValue( json, ref index ) );
					SkipWhitespace( json, ref index );
					if ( index < json.Length && json[index] == ',' )
					{
						index++;
						continue;
					}
					Expect( json, ref index, '}' );
					return obj;
				}
			}

			if ( c == '[' )
			{
				JSONArray array = new JSONArray();
				index++;
				SkipWhitespace( json, ref index );
				// For "[1,]", ParseValue after the comma reads an empty token before ']' and
				// throws "Unexpected token ''".
				if ( index < json.Length && json[index] == ']' )
				{
					index++;
					return array;
				}
				while ( true )
				{
					// A JSON null element is added as null, so Children may yield null.
					array.Add( ParseValue( json, ref index ) );
					SkipWhitespace( json, ref index );
					if ( index < json.Length && json[index] == ',' )
					{
						index++;
						continue;
					}
					Expect( json, ref index, ']' );
					return array;
				}
			}

			if ( c == '"' )
			{
				return new JSONData( ParseString( json, ref index ) );
			}

			// Numbers, true, false and null: the bare token up to the next separator.
			int start = index;
			// The token runs up to the next comma, closing bracket or brace, or whitespace, so
			// "12abc" is read as one token and rejected.
			while ( index < json.Length && ",]} \t\r\n".IndexOf( json[index] ) < 0 )
			{
				index++;
			}
			string token = json.Substring( start, index - start );
			if ( token == "null" )
			{
				// JSON null becomes C# null, so a key holding null reads the same as a missing
				// key.
				return null;
			}
			double number;
			// For example "-3.5e2" is accepted and kept as that text; only true and false are
			// accepted as words.
			if ( token == "true" || token == "false" || double.TryParse( token, NumberStyles.Float, CultureInfo.InvariantCulture, out number ) )
			{
				return new JSONData( token );
			}
			throw new FormatException( "Unexpected token '" + token + "' at " + start );
		}

		static void Expect( string json, ref int index, char expected )
		{
			if ( index >= json.Length || json[index] != expected )
			{
				throw new FormatException( "Expected '" + expected + "' at " + index );
			}
			index++;
		}

		static string ParseString( string json, ref int index )
		{
			StringBuilder builder = new StringBuilder();
			// The index starts on the opening quote, so it is skipped. On return the index is just
			// past the closing quote.
			index++;
			while ( index < json.Length )
			{
				char c = json[index++];
				if ( c == '"' )
				{
					return builder.ToString();
				}
				if ( c != '\\' )
				{
					builder.Append( c );
					continue;
				}
				// A backslash as the last character breaks the loop and ends in "Unterminated
				// string".
				if ( index >= json.Length )
				{
					break;
				}
				char escaped = json[index++];
				switch ( escaped )
				{
					case 'n': builder.Append( '\n' ); break;
					case 'r': builder.Append( '\r' ); break;
					case 't': builder.Append( '\t' ); break;
					case 'b': builder.Append( '\b' ); break;
					case 'f': builder.Append( '\f' ); break;
					case 'u':
						builder.Append( (char)int.Parse( json.Substring( index, 4 ), NumberStyles.HexNumber ) );
						index += 4;
						break;
					// Any other escaped character is kept as itself, so \", \\ and \/ give ", \
					// and /.
					default: builder.Append( escaped ); break;
				}
			}
			throw new FormatException( "Unterminated string" );
		}
	}

	/// <summary>
	/// A JSON object: keys in the order they were read; a repeated key keeps its last value.
	/// </summary>
	public class JSONClass : JSONNode
	{
		/// <summary>
		/// A list keeps members in read order, at the cost of a linear scan on each lookup.
		/// </summary>
		private readonly List<KeyValuePair<string, JSONNode>> members = new List<KeyValuePair<string, JSONNode>>();

		public override JSONNode this[ string key ]
		{
			get
			{
				for ( int i = 0; i < members.Count; i++ )
				{
					if ( members[i].Key == key )
					{
						return members[i].Value;
					}
				}
				return null;
			}
		}

		public override IEnumerable<JSONNode> Children
		{
			get
			{
				foreach ( KeyValuePair<string, JSONNode> member in members )
				{
					yield return member.Value;
				}
			}
		}

		public void Add( string key, JSONNode value )
		{
			// Removing first and then appending moves a repeated key to the end with its last
			// value. For example {"a":1,"b":2,"a":3} reads as b then a=3.
			members.RemoveAll( member => member.Key == key );
			members.Add( new KeyValuePair<string, JSONNode>( key, value ) );
		}
	}

	public class JSONArray : JSONNode
	{
		private readonly List<JSONNode> items = new List<JSONNode>();

		/// <summary>
		/// This returns the list itself rather than a copy.
		/// </summary>
		public override IEnumerable<JSONNode> Children { get { return items; } }

		public void Add( JSONNode item )
		{
			items.Add( item );
		}
	}

	/// <summary>
	/// A string, number or bool value, kept as its text.
	/// </summary>
	public class JSONData : JSONNode
	{
		private readonly string value;

		public JSONData( string value )
		{
			this.value = value;
		}

		public override string Value { get { return value; } }
	}
}
