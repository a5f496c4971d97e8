using System;
using FullSerializer;

namespace Pelsara.Framework.Enums
{
	/// <summary>
	/// Saves an enum item as its GUID and reads it back as the item EnumRegistry holds, so a
	/// loaded reference is the same object as the registry's, like any other asset reference.
	/// </summary>
	public class EnumItemConverter : fsBaseConverter
	{
		public override fsResult TrySerialize( object instance, out fsData serialized, Type storageType )
		{
			serialized = new fsData( ( (EnumItem)instance ).EnumItemGuid );
			return fsResult.Success;
		}

		public override fsResult TryDeserialize( fsData data, ref object instance, Type storageType )
		{
			if( !data.IsString )
			{
				return fsResult.Fail( "An enum item is saved as its GUID, not as " + data );
			}

			var item = EnumRegistry.GetEnumItem( data.AsString );
			if( item == null || !storageType.IsInstanceOfType( item ) )
			{
				return fsResult.Fail( "No " + storageType.Name + " with GUID " + data.AsString );
			}

			instance = item;
			return fsResult.Success;
		}
	}
}
