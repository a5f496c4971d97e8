/*
 * Builds a per-recipe leaderboard from the local player, their friends and fake players, ordered
 * by high score from highest to lowest. It trims the lowest-ranked fake players to reach a target
 * size and then assigns zero-based positions. The constructor refreshes the board straight away,
 * so the local player and the fake player service must already be available.
 */
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData.FakePlayers;

namespace Pelsara.Jalribex.PlayerData.Leaderboards
{
  public class Leaderboard
  {
    private const int ENTRIES_COUNT = 10;

    private static ServiceReference<FakePlayerService> fakePlayerService;

    private List<LeaderboardEntry> entries = new List<LeaderboardEntry>();

    private IList<LeaderboardEntry> entriesReadOnly;

    private int targetEntriesCount;

    private Recipe recipe;

    public Leaderboard(Recipe recipe, int entriesCount = ENTRIES_COUNT)
    {
      this.recipe = recipe;
      this.targetEntriesCount = entriesCount;
      Refresh();
    }

    public Recipe Recipe
    {
      get { return recipe; }
    }

    public IList<LeaderboardEntry> Entries
    {
      get
      {
        if (entriesReadOnly == null)
        {
          entriesReadOnly = entries.AsReadOnly();
        }

        return entriesReadOnly;
      }
    }

    private void AddPlayer(Player player)
    {
      var score = player.GetRecipeHighScore(recipe);
      var entry = new LeaderboardEntry(player, score);
      entries.Add(entry);
    }

    public void Refresh()
    {
      entries.Clear();

      AddPlayer(LocalPlayer.Instance);

      for (int i = 0; i < LocalPlayer.Instance.Friends.Count; i++)
      {
        AddPlayer(LocalPlayer.Instance.Friends[i]);
      }

      // Requests enough fake players to fill the gap in total; for example, the local player plus
      // 3 friends against a target of 10 asks for at least 6.
      if (entries.Count < targetEntriesCount)
      {
        fakePlayerService.Reference.SetMinimumCount(targetEntriesCount - entries.Count);
      }

      // Adds every fake player, not just the shortfall; any surplus is trimmed below.
      for (int i = 0; i < fakePlayerService.Reference.FakePlayers.Count; i++)
      {
        AddPlayer(fakePlayerService.Reference.FakePlayers[i]);
      }

      entries.Sort();

      // Walks up from the lowest score, removing only fake entries until the count is at or below
      // the target. For example, 14 entries with a target of 10 lose the 4 lowest-ranked fakes.
      // Real players are never removed, so the board can exceed the target.
      for (int i = entries.Count - 1; i >= 0; i--)
      {
        if (entries.Count <= targetEntriesCount)
        {
          break;
        }

        if (entries[i].IsFakePlayer)
        {
          entries.RemoveAt(i);
        }
      }

      for (int i = 0; i < entries.Count; i++)
      {
        // Positions are zero-based; LeaderboardEntry.ToString adds 1 for display.
        entries[i].SetPosition(i);
      }
    }
  }
}
