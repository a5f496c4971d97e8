// Stand-in for Unity (UnityEngine): PlayerPrefs, kept in Application.persistentDataPath/playerprefs.json (loaded when
// first used, written at each change). Tests point Application.persistentDataPath at a fresh folder or DeleteAll.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JValue> s_Values;

		static string FilePath { get { return Path.Combine( Application.persistentDataPath, "playerprefs.json" ); } }

		static Dictionary<string, JValue> Values
		{
			get
			{
				if( s_Values == null )
				{
					s_Values = new Dictionary<string, JValue>();
					if( File.Exists( FilePath ) )
						foreach( var p in JObject.Parse( File.ReadAllText( FilePath ) ).Properties() )
							s_Values[p.Name] = (JValue)p.Value;
				}
				return s_Values;
			}
		}

		public static void SetInt( string key, int value ) { Set( key, new JValue( value ) ); }
		public static void SetFloat( string key, float value ) { Set( key, new JValue( value ) ); }
		public static void SetString( string key, string value ) { Set( key, new JValue( value ?? "" ) ); }
		public static int GetInt( string key ) { return GetInt( key, 0 ); }
		public static int GetInt( string key, int defaultValue )
		{
			return Values.TryGetValue( key, out var v ) && v.Type == JTokenType.Integer ? (int)v : defaultValue;
		}
		public static float GetFloat( string key ) { return GetFloat( key, 0f ); }
		public static float GetFloat( string key, float defaultValue )
		{
			return Values.TryGetValue( key, out var v ) && v.Type == JTokenType.Float ? (float)v : defaultValue;
		}
		public static string GetString( string key ) { return GetString( key, "" ); }
		public static string GetString( string key, string defaultValue )
		{
			return Values.TryGetValue( key, out var v ) && v.Type == JTokenType.String ? (string)v : defaultValue;
		}
		public static bool HasKey( string key ) { return Values.ContainsKey( key ); }
		public static void DeleteKey( string key ) { if( Values.Remove( key ) ) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static void Save()
		{
			var json = new JObject();
			foreach( var pair in Values ) json[pair.Key] = pair.Value;
			File.WriteAllText( FilePath, json.ToString( Formatting.Indented ) );
		}

		/// <summary>
		/// Each Set writes the whole file at once, while Unity keeps changes in memory until Save
		/// or a clean exit.
		/// </summary>
		static void Set( string key, JValue value ) { Values[key] = value; Save(); }

		// Forgets the loaded values: the next use reads the file again (after Application.persistentDataPath changes).
		internal static void ResetCache() { s_Values = null; }
	}
}
