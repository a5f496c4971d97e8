/*
 * One leaderboard row pairing a player with their score for a recipe. Leaderboard sets its
 * position after sorting.
 */
using System;
using Pelsara.Jalribex.PlayerData.FakePlayers;

namespace Pelsara.Jalribex.PlayerData.Leaderboards
{
  public class LeaderboardEntry : IComparable<LeaderboardEntry>
  {
    private Player player;

    private float score;

    private int position;

    public LeaderboardEntry(Player player, float score)
    {
      this.player = player;
      this.score = score;
    }

    public Player Player
    {
      get { return player; }
    }

    public float Score
    {
      get { return score; }
    }

    public int Position
    {
      get { return position; }
    }

    public bool IsLocalPlayer
    {
      get { return player.IsLocal; }
    }

    public bool IsFakePlayer
    {
      // A player counts as fake based on its runtime type.
      get { return player is FakePlayer; }
    }

    internal void SetPosition(int position)
    {
      this.position = position;
    }

    public int CompareTo(LeaderboardEntry other)
    {
      // Negated so that List.Sort orders from highest to lowest; a score of 80 sorts ahead of 50.
      return -score.CompareTo(other.score);
    }

    public override string ToString()
    {
      return (Position + 1) + " - " + this.Player.Name + ": " + Score;
    }
  }
}
