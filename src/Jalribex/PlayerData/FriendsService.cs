/*
 * Tracks friends' player data coming from SpilService. Each time other users' data updates, it
 * parses each payload into a Player keyed by user ID. It then rebuilds a flat list of the friends'
 * blog entries, raises OnBlogUpdatedEvent if there are any, and reports the service ready.
 * CombinedBlogEntries merges those entries with the local player's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData.Blog;
using UnityEngine;

namespace Pelsara.Jalribex.PlayerData
{
  [TweakableClass("Backend")]
  public class FriendsService : AsyncServiceBehaviour<FriendsService>
  {
    private ServiceReference<SpilService> spilService;

    private Dictionary<string, Player> idToPlayer = new Dictionary<string, Player>();

    [TweakableField(TweakFlag.ReadOnly)]
    private List<BlogEntry> friendsBlogEntries = new List<BlogEntry>();

    public event Action OnBlogUpdatedEvent;

    public IList<BlogEntry> CombinedBlogEntries
    {
      get
      {
        // Builds a new list on each read; sorting ascending by time and then reversing puts the
        // newest entry first.
        var combinedBlogEntries = new List<BlogEntry>(friendsBlogEntries);
        combinedBlogEntries.AddRange(LocalPlayer.Instance.BlogEntries);
        combinedBlogEntries.Sort();
        combinedBlogEntries.Reverse();
        return combinedBlogEntries;
      }
    }

    [TweakableField(TweakFlag.ReadOnly)]
    public IList<Player> Friends
    {
      // Returns a snapshot array, so later updates do not show up in an array already returned.
      get { return idToPlayer.Values.ToArray(); }
    }

    public Player GetFriendById(string id)
    {
      Player player;
      if (idToPlayer.TryGetValue(id, out player))
      {
        return player;
      }

      return null;
    }

    private void Awake()
    {
      // Subscribes only once SpilService is ready. The immediate rebuild runs on an empty
      // dictionary, so it raises no event.
      spilService.WaitForInstance(instance => instance.OnOtherUserDataUpdatedEvent += OnOtherUserDataUpdated, ServiceInstanceState.Ready);
      UpdateCombinedBlogEntries();
    }

    private void OnOtherUserDataUpdated(IList<string> updatedUserIds)
    {
      for (int i = 0; i < updatedUserIds.Count; i++)
      {
        var playerData = spilService.Reference.GetOtherPlayerData(updatedUserIds[i]);

        // An empty payload is skipped, and any existing Player for that ID is kept unchanged.
        if (string.IsNullOrEmpty(playerData))
        {
          continue;
        }

        Player player;
        // Reuses an existing Player so a friend keeps the same object across updates.
        if (!idToPlayer.TryGetValue(updatedUserIds[i], out player))
        {
          player = new Player();
          idToPlayer[updatedUserIds[i]] = player;
        }

        // If parsing fails, the friend is dropped from the dictionary, so that Player no longer
        // appears in Friends or in the blog entries.
        if (player.Parse(playerData).Failed)
        {
          Debug.LogWarningFormat("Can't parse player data: {0}, removing information", playerData);
          idToPlayer.Remove(updatedUserIds[i]);
        }

        player.SetID(updatedUserIds[i]);
      }

      UpdateCombinedBlogEntries();

      // Called after every update batch, including the first one.
      ReportServiceReady();
    }

    private void UpdateCombinedBlogEntries()
    {
      friendsBlogEntries.Clear();

      foreach (var player in idToPlayer.Values)
      {
        friendsBlogEntries.AddRange(player.BlogEntries);
      }

      // The event fires only when at least one friend entry exists; if every friend entry
      // disappears, no event is raised.
      if (friendsBlogEntries.Count > 0)
      {
        DispatchOnBlogUpdatedEvent();
      }
    }

    private void DispatchOnBlogUpdatedEvent()
    {
      if (OnBlogUpdatedEvent != null)
      {
        OnBlogUpdatedEvent();
      }
    }
  }
}
