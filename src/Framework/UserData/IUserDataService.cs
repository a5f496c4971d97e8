/*
 * Contract for an asynchronously started service that stores named user values. It handles floats,
 * ints, bools, strings and objects, and each primitive getter takes a fallback default.
 */
using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Framework.UserData
{
	public interface IUserDataService : IAsyncService
	{
		float GetFloat( string name, float defaultValue );

		void SetFloat( string name, float value );


		int GetInt( string name, int defaultValue );

		void SetInt( string name, int value );


		bool GetBool( string name, bool defaultValue );

		void SetBool( string name, bool value );


		string GetString( string name, string defaultValue );

		void SetString( string name, string value );


		/// <summary>
		/// This overload takes an existing object by ref and also returns one; the other overload
		/// accepts only reference types.
		/// </summary>
		T GetObject<T>( string name, ref T obj );

		T GetObject<T>( string name ) where T : class;


		void SetObject<T>( string name, T obj );
	}
}
