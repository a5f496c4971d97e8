/*
 * Blog entry for a cuisine. The serialized Cuisine also determines the entry's color theme through
 * UiKitConfiguration.
 */
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.Utils;

namespace Pelsara.Jalribex.PlayerData.Blog
{
  using UnityEngine;

  [System.Serializable]
  public class CuisineBlogEntry : BlogEntry
  {
    [SerializeField]
    private Cuisine cuisine;

    public CuisineBlogEntry(Cuisine targetCuisine)
    {
      cuisine = targetCuisine;
    }

    public Cuisine Cuisine
    {
      get { return cuisine; }
    }

    public override BlogEntry.EntryType Type
    {
      get { return EntryType.Cuisine; }
    }

    public override UiKitConfiguration.ColorTheme Theme
    {
      get { return UiKitConfiguration.Instance.GetCuisineTheme(cuisine); }
    }

    /// <summary>
    /// Lets the cuisine be replaced after construction, which also changes the Theme that is
    /// returned.
    /// </summary>
    public void SetCuisine(Cuisine targetCuisine)
    {
      cuisine = targetCuisine;
    }
  }
}
