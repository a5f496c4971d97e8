/*
 * Tweak-panel action that builds a Pizza Margherita leaderboard and exposes its entries for
 * inspection.
 */
using System.Collections.Generic;
using Pelsara.Framework.TweakPanel;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;

namespace Pelsara.Jalribex.PlayerData.Leaderboards
{
  [TweakableClass("General")]
  public class LeaderboardTest : MonoBehaviour
  {
    [TweakableField(TweakFlag.ReadOnly), SerializeField]
    private IList<LeaderboardEntry> entries;

    public IList<LeaderboardEntry> Entries
    {
      get { return entries; }
    }

    [TweakAction]
    private void Test()
    {
      Leaderboard leaderboard = new Leaderboard(Recipe.PizzaMargherita);
      // Holds the board's read-only view; the Leaderboard itself is not kept, so nothing refreshes
      // these entries later.
      entries = leaderboard.Entries;
    }
  }
}
