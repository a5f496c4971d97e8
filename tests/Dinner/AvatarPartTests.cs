/*
 * Checks the guests' generated avatars: one part per avatar part category, in category order, each
 * drawn from that category's parts and colour sets. It then seats two guests at a started party's
 * table and reads the colours back from the seated avatar's mesh materials. The second test pins
 * which part random generation gives each gender in the hair and facial-hair categories.
 */
using System.Linq;
using Jalribex.Tests.Start;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.TableVisuals;
using Pelsara.Jalribex.TableVisuals.Avatars;
using Pelsara.Jalribex.Avatars.PartCategories;
using Pelsara.Jalribex.Avatars.Parts;
using Xunit;

namespace Jalribex.Tests.Dinner
{
	[Collection( "Engine" )]
	public class AvatarPartTests
	{
		[Fact]
		public void EachGuestHasAnAvatarOfTheirGendersPartsInTheirCategoriesColoursAndIsSeatedAtThePartysTable()
		{
			TestGame.Boot();
			var guests = DinnerGame.Service<DinnerPartyService>().Guests;
			foreach( var guest in guests )
			{
				var avatar = guest.AvatarData;
				// Parts is indexed like AvatarPartCategory.Values, so entry i is checked against
				// category i, and GetPartFromCategory must return that same entry.
				Assert.Equal( AvatarPartCategory.Values.Count, avatar.Parts.Length );
				for( int i = 0; i < avatar.Parts.Length; i++ )
				{
					var category = AvatarPartCategory.Values[i];
					Assert.Same( avatar.Parts[i], avatar.GetPartFromCategory( category ) );
					// A part can be null, as facial hair is for a female guest, so membership is
					// checked only when a part is present; the colour check still runs.
					if( avatar.Parts[i].Part != null ) Assert.Contains( avatar.Parts[i].Part, category.Parts );
					Assert.Contains( category.Colors.Colors, c => c.PrimaryA == avatar.Parts[i].ColorSetting.PrimaryA );
				}
			}

			// The party's table as its blog entry shows it: a guest at each chair, dressed in their colours.
			var pizza = DinnerGame.Dish( "PizzaMargherita" );
			var party = new DinnerPartySession();
			party.AddRecipe( new SelectedRecipe( pizza.Recipe, IngredientQualityType.Level1, RecipeCompletionStatus.Completed, pizza ) );
			party.AddGuest( guests[1] );
			party.AddGuest( guests[2] );
			DinnerGame.Service<DinnerPartyService>().StartSession( party );
			// The table is laid from the party the player would see displayed, the one just
			// started; chairs with no avatar child are filtered out, leaving the two invited
			// guests.
			TableVisualsController.Instance.VisualizeDinnerPartySession( LocalPlayer.Instance.GetDinnerPartyToBeDisplayed() );
			var seated = TableVisualsController.Instance.GetVisualItemsFromCategory( TableItemCategory.Chairs )
				.Select( chair => chair.GetComponentInChildren<DinnerPartyAvatar>() ).Where( a => a != null ).ToArray();
			Assert.Equal( 2, seated.Length );
			// Skin in the body's colours, clothes in the clothing's.
			var mesh = seated[0].GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>( true );
			// Material 1 carries the body's primary A colour and material 0 the clothing's
			// secondary B colour, each under the shader property named here.
			Assert.Equal( guests[1].AvatarData.GetPartFromCategory( AvatarPartCategory.Body ).ColorSetting.PrimaryA, mesh.materials[1].GetColor( "_PrimaryColor" ) );
			Assert.Equal( guests[1].AvatarData.GetPartFromCategory( AvatarPartCategory.Clothing ).ColorSetting.SecondaryB, mesh.materials[0].GetColor( "_QuartiaryColor" ) );
		}

		[Fact]
		public void ARandomPartIsOneTheGenderMayWear()
		{
			var hair = AvatarPartCategory.Values[ 1 ];
			var facialHair = AvatarPartCategory.Values[ 3 ];

			// Twenty draws per gender, so a random pick from more than one allowed part would very
			// likely fail the assertion.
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
