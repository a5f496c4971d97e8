/*
 * Loads a prefab through a resource-asset reference whose GUID is looked up in a one-entry
 * registry installed for each test. The registry singleton's static field is cleared before and
 * after each test, so the shipped registry is neither used nor kept. Loading is reference-counted:
 * the asset stays loaded until its last reference unloads. One frame after that, the pooled copies
 * are destroyed.
 */
using System.Reflection;
using Pelsara.Framework.ResourceAssets;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.ResourceAssets.Utils;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Pooling;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Framework
{
	[Collection( "Engine" )]
	public class ResourceAssetTests : System.IDisposable
	{
		/// <summary>
		/// The singleton's private static instance field caches the registry once it has been
		/// found.
		/// </summary>
		private static readonly FieldInfo RegistryInstance = typeof( SingletonScriptableObject<ResourceAssetRegistry> )
			.GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic );

		public ResourceAssetTests()
		{
			EngineLoop.Reset();

			// A registry of one entry stands in for the shipped one while this test runs.
			var entry = new ResourceAssetRegistryEntry();
			entry.SetGuid( "0a1b2c" );
			entry.SetPath( "Prefabs/Dish.prefab" );
			var registry = ScriptableObject.CreateInstance<ResourceAssetRegistry>();
			typeof( ResourceAssetRegistry ).GetField( "registryEntries", BindingFlags.Instance | BindingFlags.NonPublic )
				.SetValue( registry, new[] { entry } );
			// Cleared so the next lookup goes to Resources and finds the test registry registered
			// next.
			RegistryInstance.SetValue( null, null );
			Resources.Register( "ResourceAssetRegistry", registry );
		}

		public void Dispose()
		{
			RegistryInstance.SetValue( null, null );
		}

		private static ResourcePooledGameObject Reference( string guid )
		{
			var reference = new ResourcePooledGameObject();
			// The reference's GUID field is private, so it is set through reflection.
			typeof( ResourceAsset ).GetField( "guid", BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( reference, guid );
			return reference;
		}

		[Fact]
		public void APrefabIsLoadedByItsRegistryEntryAndItsPoolClearedWithTheLastReference()
		{
			var prefab = new GameObject( "Dish" );
			Resources.Register( "Prefabs/Dish", prefab );
			ResourcePooledGameObject first = Reference( "0a1b2c" );
			ResourcePooledGameObject second = Reference( "0a1b2c" );

			Assert.True( first.IsValid );
			Assert.False( ( (ILoadable)first ).IsLoaded );
			first.Load();
			second.Load();
			Assert.True( first.IsLoaded );
			// The entry's path "Prefabs/Dish.prefab" resolves to the resource registered as
			// "Prefabs/Dish", without the extension.
			Assert.Same( Resources.Load<GameObject>( "Prefabs/Dish" ), first.Get() );

			GameObject copy = SimplePool.Spawn( first.Get() );
			SimplePool.Despawn( copy );

			first.Unload();
			// Still loaded after the first Unload because the second reference holds it.
			Assert.True( first.IsLoaded );
			second.Unload();
			Assert.False( second.IsLoaded );
			// The pool is cleared on a later frame, so the despawned copy is gone only after this
			// frame runs.
			EngineLoop.Frame( 0.02f );
			Assert.True( copy == null );
		}

		[Fact]
		public void AGuidWithoutEntryIsInvalidAndLoadsNothing()
		{
			ResourcePooledGameObject reference = Reference( "ffff" );

			Assert.False( reference.IsValid );
			reference.Load();
			Assert.Null( reference.Get() );
			Assert.True( ( (ILoadable)Reference( "" ) ).IsLoaded );
		}
	}
}
