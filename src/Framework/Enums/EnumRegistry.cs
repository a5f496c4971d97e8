using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Pelsara.Framework.Enums
{
	/// <summary>
	/// Finds enum assets by GUID. The assets are read, all at once on first use, from the JSON
	/// files under Resources/Enums/: one file per enum asset, named after the asset, holding
	///   { "guid": ..., "type": enum class full name, "itemType": item class full name,
	///     "items": [ { "guid": ..., "name": ..., "type": optional item class,
	///                  "asset": optional Resources path of the item's .asset.json data } ] }
	/// An item with an "asset" is that loaded asset (so other assets refer to the same object by
	/// that path); any other item is a new instance of its class, registered with Resources under
	/// "Enums/&lt;file&gt;/&lt;name&gt;". The enum itself is registered under "Enums/&lt;file&gt;".
	/// </summary>
	public static class EnumRegistry
	{
		private const string RESOURCES_FOLDER = "Enums";

		private static Dictionary<string, EnumBase> enums;

		/// <summary>
		/// The enum asset with the given GUID, or null when none is known.
		/// </summary>
		public static EnumBase GetEnum( string guid )
		{
			EnumBase enumAsset = null;
			if( enums == null || ( enums.TryGetValue( guid, out enumAsset ) && enumAsset == null ) )
			{
				// Read again when the assets were destroyed since (the engine was reset).
				Load();
				enums.TryGetValue( guid, out enumAsset );
			}
			return enumAsset;
		}

		/// <summary>
		/// The enum item with the given GUID, whichever enum holds it, or null when none does.
		/// </summary>
		public static EnumItem GetEnumItem( string itemGuid )
		{
			for( int pass = 0; pass < 2; pass++ )
			{
				bool destroyed = enums == null;
				if( !destroyed )
				{
					foreach( var enumAsset in enums.Values )
					{
						destroyed |= enumAsset == null;
						var item = destroyed ? null : enumAsset.GetEnumItem( itemGuid );
						if( item != null )
						{
							return item;
						}
					}
				}
				if( !destroyed )
				{
					break;
				}
				// Read again when the assets were destroyed since (the engine was reset).
				Load();
			}
			return null;
		}

		/// <summary>
		/// Loaded before the scene, so assets that refer to enum items by their
		/// "Enums/&lt;file&gt;/&lt;name&gt;" path find them.
		/// </summary>
		/// <summary>
		/// The loaded enum asset whose items are T, or null when none is.
		/// </summary>
		public static Enum<T> GetEnum<T>() where T : EnumItem
		{
			if( enums == null )
			{
				Load();
			}
			foreach( var enumAsset in enums.Values )
			{
				var typedEnum = enumAsset as Enum<T>;
				if( typedEnum != null )
				{
					return typedEnum;
				}
			}
			return null;
		}

		[RuntimeInitializeOnLoadMethod( RuntimeInitializeLoadType.BeforeSceneLoad )]
		private static void LoadOnStart()
		{
			Load();
		}

		private static void Load()
		{
			enums = new Dictionary<string, EnumBase>();

			var files = Resources.LoadAll<TextAsset>( RESOURCES_FOLDER );
			for( int i = 0; i < files.Length; i++ )
			{
				try
				{
					var enumAsset = ReadEnum( files[ i ].name, JObject.Parse( files[ i ].text ) );
					if( enumAsset != null )
					{
						enums[ enumAsset.EnumGuid ] = enumAsset;
					}
				}
				catch( Exception exception )
				{
					Debug.LogErrorFormat( "EnumRegistry: can't read {0}: {1}", files[ i ].name, exception.Message );
				}
			}
		}

		private static EnumBase ReadEnum( string fileName, JObject json )
		{
			var enumType = FindType( (string)json[ "type" ], typeof( EnumBase ) );
			if( enumType == null )
			{
				// The class may be out of this build; its items can't be made without it.
				Debug.LogWarningFormat( "EnumRegistry: {0} names no enum class that can be loaded ({1})", fileName, json[ "type" ] );
				return null;
			}

			var defaultItemType = FindType( (string)json[ "itemType" ], typeof( EnumItem ) );
			var items = new List<EnumItem>();
			var jsonItems = json[ "items" ] as JArray ?? new JArray();
			foreach( JObject jsonItem in jsonItems )
			{
				var item = ReadItem( fileName, jsonItem, defaultItemType );
				if( item != null )
				{
					items.Add( item );
				}
			}

			var enumAsset = (EnumBase)ScriptableObject.CreateInstance( enumType );
			enumAsset.name = fileName;
			enumAsset.SetItems( (string)json[ "guid" ], items );
			Resources.Register( RESOURCES_FOLDER + "/" + fileName, enumAsset );
			return enumAsset;
		}

		private static EnumItem ReadItem( string fileName, JObject json, Type defaultItemType )
		{
			var guid = (string)json[ "guid" ];
			var name = (string)json[ "name" ];
			var assetPath = (string)json[ "asset" ];
			var itemType = json[ "type" ] != null ? FindType( (string)json[ "type" ], typeof( EnumItem ) ) : defaultItemType;

			EnumItem item;
			if( !string.IsNullOrEmpty( assetPath ) )
			{
				item = Resources.Load( assetPath, itemType ?? typeof( EnumItem ) ) as EnumItem;
			}
			else if( itemType != null && !itemType.IsAbstract )
			{
				item = (EnumItem)ScriptableObject.CreateInstance( itemType );
				Resources.Register( RESOURCES_FOLDER + "/" + fileName + "/" + name, item );
			}
			else
			{
				item = null;
			}

			if( item == null )
			{
				Debug.LogWarningFormat( "EnumRegistry: item {0} ({1}) of {2} can't be made", name, guid, fileName );
				return null;
			}

			item.Initialize( guid, name );
			return item;
		}

		private static Type FindType( string fullName, Type baseType )
		{
			if( string.IsNullOrEmpty( fullName ) )
			{
				return null;
			}

			foreach( var assembly in AppDomain.CurrentDomain.GetAssemblies() )
			{
				var type = assembly.GetType( fullName, false );
				if( type != null && baseType.IsAssignableFrom( type ) )
				{
					return type;
				}
			}
			return null;
		}
	}
}
