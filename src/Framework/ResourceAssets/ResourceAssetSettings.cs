/*
 * Singleton settings that hold per-folder ignore flags and a list of ignored extension fragments.
 * A folder is keyed by an asset path with its last segment removed, so AddFolderFromAssetPath and
 * GetFolder derive the same key from a file path.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.ResourceAssets.Utils;
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets
{
	public class ResourceAssetSettings : SingletonScriptableObject<ResourceAssetSettings>
	{
		[System.Serializable]
		public class FolderData
		{
			public string FullFolderPath;
			/// <summary>
			/// Folders added through AddFolderFromAssetPath are set to false, overriding this
			/// default.
			/// </summary>
			public bool Ignored = true;
		}
		
		[SerializeField] private List<FolderData> folders = new List<FolderData>( );
		[SerializeField] private List<string> ignoredExtensions = new List<string>();

		public static bool IsExtensionIgnored( string assetPath )
		{
			foreach ( string extension in Instance.ignoredExtensions )
			{
				// Matches the fragment anywhere in the path, so ".png" also matches "a.png.meta".
				if ( assetPath.Contains( extension ) )
				{
					return true;
				}
			}
			return false;
		}

		internal static void AddFolderFromAssetPath( string fullAssetPath )
		{
			// A path without '/' makes LastIndexOf return -1, and Substring then throws.
			string parentAssetPath = fullAssetPath.Substring( 0, fullAssetPath.LastIndexOf( '/' ) );
			FolderData folderData = Instance.folders.FirstOrDefault( data => string.Equals( data.FullFolderPath, parentAssetPath ) );
			// An already known parent folder is not added a second time.
			if ( folderData != null )
			{
				return;
			}

			Instance.folders.Add( new ResourceAssetSettings.FolderData() { FullFolderPath = parentAssetPath, Ignored = false } );
		}

		public static FolderData GetFolder( string assetPath )
		{
			assetPath = assetPath.Substring( 0, assetPath.LastIndexOf( '/' ) );
			return Instance.folders.FirstOrDefault( folderData => string.Equals( folderData.FullFolderPath, assetPath ) );
		}
	}
}
