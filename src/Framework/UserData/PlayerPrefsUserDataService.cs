using FullSerializer;
using UnityEngine;

namespace Pelsara.Framework.UserData
{
	/// <summary>
	/// User data kept in PlayerPrefs. Objects are stored as JSON strings; bools as 1 or 0.
	/// PlayerPrefs can be read at once, so the service is ready from the start.
	/// </summary>
	public class PlayerPrefsUserDataService : MonoBehaviour, IUserDataService
	{
		private readonly fsSerializer serializer = new fsSerializer();

		public bool IsServiceReady
		{
			get { return true; }
		}

		public float GetFloat( string name, float defaultValue )
		{
			return PlayerPrefs.GetFloat( name, defaultValue );
		}

		public void SetFloat( string name, float value )
		{
			PlayerPrefs.SetFloat( name, value );
		}

		public int GetInt( string name, int defaultValue )
		{
			return PlayerPrefs.GetInt( name, defaultValue );
		}

		public void SetInt( string name, int value )
		{
			PlayerPrefs.SetInt( name, value );
		}

		public bool GetBool( string name, bool defaultValue )
		{
			return PlayerPrefs.GetInt( name, defaultValue ? 1 : 0 ) != 0;
		}

		public void SetBool( string name, bool value )
		{
			PlayerPrefs.SetInt( name, value ? 1 : 0 );
		}

		public string GetString( string name, string defaultValue )
		{
			return PlayerPrefs.GetString( name, defaultValue );
		}

		public void SetString( string name, string value )
		{
			PlayerPrefs.SetString( name, value );
		}

		/// <summary>
		/// Fills obj from the stored JSON (a null obj gets a new instance). With nothing stored, or
		/// stored data that can't be read, obj is left as it was.
		/// </summary>
		public T GetObject<T>( string name, ref T obj )
		{
			var json = PlayerPrefs.GetString( name, null );
			if( string.IsNullOrEmpty( json ) )
			{
				return obj;
			}

			fsData data;
			var result = fsJsonParser.Parse( json, out data );
			if( result.Succeeded && !data.IsNull )
			{
				var value = obj;
				result = serializer.TryDeserialize( data, ref value );
				if( result.Succeeded )
				{
					obj = value;
				}
			}

			if( result.Failed )
			{
				Debug.LogErrorFormat( "Can't read user data '{0}': {1}", name, result.FormattedMessages );
			}

			return obj;
		}

		public T GetObject<T>( string name ) where T : class
		{
			T obj = null;
			return GetObject( name, ref obj );
		}

		/// <summary>
		/// Storing null clears the key, so a later GetObject finds nothing.
		/// </summary>
		public void SetObject<T>( string name, T obj )
		{
			if( obj == null )
			{
				PlayerPrefs.DeleteKey( name );
				return;
			}

			fsData data;
			var result = serializer.TrySerialize( typeof( T ), obj, out data );
			if( result.Failed )
			{
				Debug.LogErrorFormat( "Can't store user data '{0}': {1}", name, result.FormattedMessages );
				return;
			}

			PlayerPrefs.SetString( name, fsJsonPrinter.CompressedJson( data ) );
		}
	}
}
