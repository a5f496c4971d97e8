/*
 * Keeps a persisted list of fake players in user data under the "fakePlayers" key. Once its
 * dependencies are ready, it loads the list, drops players without an avatar, and then tops it up
 * to at least 10 players. New players are generated from sheet records, which are reused in a
 * cycle. The list is saved back only when players are added, so the removals alone are not
 * written.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserData;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Sheets;
using UnityEngine;

namespace Pelsara.Jalribex.PlayerData.FakePlayers
{
  [TweakableClass("General")]
  [DependsOn(typeof(MinigameService))]
  [DependsOn(typeof(LocalPlayer))]
  public class FakePlayerService : MonoBehaviour
  {
    private const string KEY = "fakePlayers";

    [SerializeField]
    private FakePlayersSheet fakePlayersSheet;

    [TweakableField(TweakFlag.ReadOnly)]
    private List<Player> fakePlayers = new List<Player>();

    private IList<Player> fakePlayersReadOnly;

    private ServiceReference<IUserDataService> userDataService;

    public IList<Player> FakePlayers
    {
      get
      {
        if (fakePlayersReadOnly == null)
        {
          fakePlayersReadOnly = fakePlayers.AsReadOnly();
        }

        return fakePlayersReadOnly;
      }
    }

    private void Start()
    {
      this.WaitForDependencies(Initialize);
    }

    private void Initialize()
    {
      // Passed by ref so the user data service can replace the list with the stored one.
      userDataService.Reference.GetObject(KEY, ref fakePlayers);
      if (fakePlayers != null)
      {
        // Iterates backwards so that RemoveAt does not shift an entry that has not been checked
        // yet.
        for (int i = fakePlayers.Count - 1; i >= 0; i--)
        {
          Player player = fakePlayers[i];
          if (!player.HasAvatar)
          {
            fakePlayers.RemoveAt(i);
          }
        }
      }

      SetMinimumCount(10);
    }

    /// <summary>
    /// count is the total list size to reach, not the number of players to add.
    /// </summary>
    public void SetMinimumCount(int count)
    {
      if (fakePlayers.Count >= count)
      {
        return;
      }

      fakePlayers.Capacity = count;
      while (fakePlayers.Count < count)
      {
        // Cycles through the sheet; with 4 records, the player at index 5 uses record 1.
        FakePlayersRecord record = fakePlayersSheet[fakePlayers.Count % fakePlayersSheet.Count];
        Player fakePlayer = FakePlayer.Generate(record);
        fakePlayers.Add(fakePlayer);
      }

      userDataService.Reference.SetObject(KEY, fakePlayers);
    }

    [TweakAction]
    public void SetMinimumCount()
    {
      SetMinimumCount(10);
    }
  }
}
