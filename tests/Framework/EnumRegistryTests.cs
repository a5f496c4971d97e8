/*
 * Checks that an enum item reached through its static member is the very object the registry
 * returns when looked up by enum GUID and item GUID, and that its name and parent enum match.
 */
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Xunit;

namespace Jalribex.Tests.Framework
{
	[Collection( "Engine" )]
	public class EnumRegistryTests
	{
		[Fact]
		public void ItemNamedByGuidInTheCodeIsFoundInTheShippedRegistryData()
		{
			var drink = FoodType.Drink;

			Assert.NotNull( drink );
			Assert.Equal( "Drink", drink.Name );
			Assert.Equal( "8045e8ad7e3ec4630952ad2d5e92f159", drink.EnumItemGuid );
			Assert.Same( FoodType.Values, drink.ParentEnum );
			Assert.Contains( drink, FoodType.Values );
			Assert.Same( drink, EnumRegistry.GetEnum( "da7873d553c644610bf13d62a5064172" ).GetEnumItem( "8045e8ad7e3ec4630952ad2d5e92f159" ) );
			Assert.Null( FoodType.Values.GetEnumItem( "00000000000000000000000000000000" ) );
		}
	}
}
