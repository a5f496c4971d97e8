using System.Linq;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Avatars.PartCategories;
using Pelsara.Jalribex.Avatars.Parts;
using Xunit;

namespace Jalribex.Tests.Dinner
{
	[Collection( "Engine" )]
	public class AvatarPartTests
	{
		[Fact]
		public void CategoriesComeFromTheShippedDataWithTheirPartsAndColours()
		{
			var categories = AvatarPartCategory.Values;

			Assert.Equal( new[] { "Body", "Hair", "Clothing", "FacialHair", "EyeWear" }, categories.Select( c => c.Name ) );
			Assert.Same( categories[ 0 ], AvatarPartCategory.Body );
			Assert.Same( categories[ 2 ], AvatarPartCategory.Clothing );
			Assert.Same( AvatarPart.Hairs.Values, AvatarPartCategory.Values[ 1 ].Parts );
			Assert.All( categories, c => Assert.True( c.Colors.Count > 0 ) );
			Assert.Contains( AvatarPart.Hairs.Values[ 0 ], AvatarPart.Values );
		}

		[Fact]
		public void ARandomPartIsOneTheGenderMayWear()
		{
			var hair = AvatarPartCategory.Values[ 1 ];
			var facialHair = AvatarPartCategory.Values[ 3 ];

			for( int i = 0; i < 20; i++ )
			{
				Assert.Equal( "HairShort", AvatarPartData.GenerateRandom( Gender.Male, hair ).Part.Name );
				Assert.Equal( "HairLong", AvatarPartData.GenerateRandom( Gender.Female, hair ).Part.Name );
			}
			// No facial hair is made for women: the part stays empty and nothing is spawned for it.
			Assert.Null( AvatarPartData.GenerateRandom( Gender.Female, facialHair ).Part );
			Assert.Equal( "Beard", AvatarPartData.GenerateRandom( Gender.Male, facialHair ).Part.Name );
		}
	}
}
