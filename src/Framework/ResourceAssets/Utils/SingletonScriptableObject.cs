/*
 * Base class for ScriptableObject singletons that are loaded lazily from a Resources asset named
 * after the concrete type.
 */
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Utils
{
	public abstract class SingletonScriptableObject<T> : ScriptableObject where T : SingletonScriptableObject<T>
	{
		protected SingletonScriptableObject()
		{
		}

		public static string AssetFileName => typeof( T ).Name;

		protected virtual bool AutoCreateOnEditor => autoCreateOnEditor;

		/// <summary>
		/// The first access loads the asset by type name, for example "ResourceAssetSettings". If
		/// no such asset exists it throws instead of returning null. Later calls reuse the cached
		/// instance until Unity treats that instance as null.
		/// </summary>
		public static T Instance
		{
			get
			{
				if ( instance == null )
				{
					T ins = Resources.Load<T>( AssetFileName );
					if ( ins == null )
					{
						throw new UnityException( "Can't generate file of type " + AssetFileName + " on " + Application.platform );
					}
					else
					{
						instance = ins;
					}
				}

				return instance;
			}
		}

		private static T instance;

		private const string SAVE_PATH = "Assets/Resources";

		private bool autoCreateOnEditor = true;
	}
}
