/*
 * Contracts for a registry of resource references found by load id or Unity GUID. Each reference
 * can be pointed at a new target object and can create instances of it.
 */
using System;

using Object = UnityEngine.Object;

namespace Pelsara.Framework.ResourceLoading
{
	public interface IResourceLoader
	{
		int Count { get; }

		bool Contains( string loadId );

		Object GetInstance( string loadId );
		T GetInstance<T>( string loadId ) where T : Object;
		
		void AddReference( IResourceReference reference );
		void RemoveReference( IResourceReference reference );
		
		IResourceReference ReferenceByLoadId( string loadId );
		IResourceReference ReferencyByGUID( string guid );
	}

	public interface IResourceReference
	{
		string UnityGUID { get; }
		string LoadID { get; }

		void UpdateReference( Object target );
		Object CreateInstance();
	}
}
