/*
 * Keeps a project-wide array of registry entries, loaded through the singleton base and searched
 * by GUID. HasAssetEntry scans the entries in order and returns the first whose Guid matches
 * exactly. CreateEntry appends a fresh, empty entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.ResourceAssets.Utils;
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets
{
	public class ResourceAssetRegistry : SingletonScriptableObject<ResourceAssetRegistry>
	{
		[SerializeField] private ResourceAssetRegistryEntry[] registryEntries = new ResourceAssetRegistryEntry[0];

		public ResourceAssetRegistryEntry[] RegistryEntries => registryEntries;

		public static bool HasAssetEntry( string targetAssetGuid, out ResourceAssetRegistryEntry registryEntry )
		{
			// A null or empty GUID never matches, even against an entry whose Guid is also empty.
			if ( string.IsNullOrEmpty( targetAssetGuid ) )
			{
				registryEntry = null;
				return false;
			}

			foreach ( ResourceAssetRegistryEntry entry in Instance.registryEntries )
			{
				if ( string.Equals( entry.Guid, targetAssetGuid ) )
				{
					registryEntry = entry;
					return true;
				}
			}

			registryEntry = null;
			return false;
		}

		private ResourceAssetRegistryEntry CreateEntry()
		{
			ResourceAssetRegistryEntry newEntry = new ResourceAssetRegistryEntry();
			// The array is rebuilt rather than resized, so the serialized field always holds an
			// array of exact length; for example, 3 entries become a new array of 4.
			List<ResourceAssetRegistryEntry> newRegistryEntries = new List<ResourceAssetRegistryEntry>( registryEntries ) { newEntry };
			registryEntries = newRegistryEntries.ToArray();
			return newEntry;
		}
	}
}
