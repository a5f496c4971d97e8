/*
 * Serializable record of one registered asset's GUID and path strings, filled in through its
 * setters.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Pelsara.Framework.ResourceAssets
{
	[Serializable]
	public class ResourceAssetRegistryEntry
    {
	    [SerializeField] private string guid;
	    [SerializeField] private string filePath;
	    [SerializeField] private string path;
	    [SerializeField] private string fileName;

	    public string Guid => guid;
	    public string FilePath => filePath;
	    public string Path => path;
	    public string FileName => fileName;

	    public void SetGuid( string targetAssetGuid )
	    {
		    guid = targetAssetGuid;
	    }

	    public void SetPath( string targetPath )
	    {
		    filePath = targetPath;
		    
		    // Cuts at the first dot, not the last, so "Sounds/a.b.wav" gives the path "Sounds/a".
		    // Without a dot, path equals the full input.
		    int extensionIndex = filePath.IndexOf( "." );
		    if ( extensionIndex > -1 )
		    {
			    path = filePath.Substring( 0, extensionIndex );
		    }
		    else
		    {
			    path = targetPath;
		    }
	    }

	    public void SetFileName( string targetFilePath )
	    {
		    // The slice starts at the slash itself, so "Art/icon.png" yields "/icon.png". With no
		    // slash, the index -1 makes Substring throw.
		    int folderIndex = targetFilePath.LastIndexOf( "/" );
		    fileName = targetFilePath.Substring( folderIndex, targetFilePath.Length - folderIndex );
	    }
    }
}
