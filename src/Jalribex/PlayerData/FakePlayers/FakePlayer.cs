/*
 * Builds a generated player from a sheet record: a random avatar of the record's gender, the
 * record's name, a random level, and a high score for every recipe scaled by that level.
 */
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Sheets;
using UnityEngine;

namespace Pelsara.Jalribex.PlayerData.FakePlayers
{
  public class FakePlayer : Player
  {
    public static FakePlayer Generate(FakePlayersRecord settings)
    {
      var fakePlayer = new FakePlayer();

      fakePlayer.avatar = AvatarData.GenerateRandom(settings.Gender);
      fakePlayer.level = new ObscuredObservableInt();
      // Unity's integer Random.Range excludes the maximum, so the level is between 1 and 9.
      fakePlayer.level.Set(UnityEngine.Random.Range(1, 10));

      fakePlayer.name = settings.Name;

      for (int i = 0; i < Recipe.Values.Count; i++)
      {
        Recipe recipe = Recipe.Values[i];
        var maxRecipeScore = recipe.MaximumScore;
        // Limits scores to level/20 of the recipe maximum; for example, level 5 with a maximum of
        // 200 caps at 50, and the score is drawn between 25 and 50.
        var maxPlayerScore = fakePlayer.level.Value / 20f * maxRecipeScore;
        fakePlayer.recipeToHighScore[recipe] = UnityEngine.Random.Range(maxPlayerScore / 2f, maxPlayerScore);
      }

      return fakePlayer;
    }
  }
}
