/*
 * Describes one cuisine as a registry-backed enum item and joins its inspector settings with the
 * local player's progress. Static accessors fetch the Cuisines collection from EnumRegistry on
 * first use, resolve each named cuisine from it by a fixed identifier, and cache both in static
 * fields. For each instance, the recipe list is built by scanning every Recipe for those that
 * point back to this cuisine, and the preview recipe behind the presentation texture is drawn at
 * random from that list. Lock, seen and progress queries read LocalPlayer.Instance, and the
 * follower target comes from ProgressionService through the unlock level that Locks supplies.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserData;
using Pelsara.Localizations;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.Snapshots;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Cuisines
{
  public class Cuisine : EnumItem
  {
    //private static field name is first letter lowercase
    private static Cuisines values;

    //private static fields name is first letter lowercase
    private static Cuisine italian;
    /// <summary>
    /// Each of these caches holds null until its public accessor first resolves it, and stays null
    /// while the registry collection is unavailable.
    /// </summary>
    private static Cuisine cakesAndPies;
    private static Cuisine northAmerican;
    private static Cuisine juicesAndSmoothies;
    private static Cuisine indian;
    private static Cuisine soups;
    private static Cuisine japanese;
    private static Cuisine french;
    private static Cuisine desserts;

    /// <summary>
    /// When left empty in the inspector, OnValidate fills this in from the item's Name; DisplayName
    /// passes it to Localization.
    /// </summary>
    [SerializeField]
    private string displayNameLocalizationKey;

    [SerializeField]
    private LockState initialLockState;

    /// <summary>
    /// A recipe assigned here in the inspector is kept as the preview; if none is assigned,
    /// SelectRecipePreview fills this in at runtime and keeps that choice from then on.
    /// </summary>
    [SerializeField]
    private Recipe selectedRecipePreview;

    [SerializeField]
    private Sprite cuisineIcon;

    /// <summary>
    /// Nullable so that "not yet looked up" differs from any real level, and NonSerialized so each
    /// run asks Locks again instead of reusing a stored value.
    /// </summary>
    [NonSerialized]
    private int? unlockAtPlayerLevel;

    private ServiceReference<IUserDataService> userDataService;

    [NonSerialized]
    private SnapshotTexture guiTexture;

    /// <summary>
    /// Cache filled by the Recipes getter; marked NonSerialized so it is always rebuilt from the
    /// live Recipe enum rather than saved with the asset.
    /// </summary>
    [NonSerialized]
    private List<Recipe> recipes;

    /// <summary>
    /// Defaults to 2 unless the inspector overrides it; the class itself only exposes it through
    /// TipsPerRecipeNeededCount.
    /// </summary>
    [SerializeField]
    private int tipsPerRecipeNeededCount = 2;

    private ServiceReference<ProgressionService> progressionService;

    public static Cuisines Values
    {
      get
      {
        // If the registry returns null, nothing is cached and the lookup is repeated on the next
        // access.
        if (values == null)
        {
          values = (Cuisines)EnumRegistry.GetEnum("637cd3b3f285e00479889c6263a38d6e");
        }
        return values;
      }
    }

    public static Cuisine Italian
    {
      get
      {
        // The Values check lets this return null instead of throwing when the collection is
        // missing, and the lookup is retried on later calls.
        if (italian == null && Values != null)
        {
          italian = (Cuisine)Values.GetEnumItem("3f9abf41a8034a6428d458f7e5897441");
        }
        return italian;
      }
    }

    public static Cuisine CakesAndPies
    {
      get
      {
        if (cakesAndPies == null && Values != null)
        {
          cakesAndPies = (Cuisine)Values.GetEnumItem("4f56f76fb8ec5a54eb432fc9267120c1");
        }
        return cakesAndPies;
      }
    }

    public static Cuisine NorthAmerican
    {
      get
      {
        if (northAmerican == null && Values != null)
        {
          northAmerican = (Cuisine)Values.GetEnumItem("495bb5f4acb539240b2d0ec9abbed06e");
        }
        return northAmerican;
      }
    }

    public static Cuisine JuicesAndSmoothies
    {
      get
      {
        if (juicesAndSmoothies == null && Values != null)
        {
          juicesAndSmoothies = (Cuisine)Values.GetEnumItem("c009a75bd755ffd4da7eceae4da2b62a");
        }
        return juicesAndSmoothies;
      }
    }

    public static Cuisine Indian
    {
      get
      {
        if (indian == null && Values != null)
        {
          indian = (Cuisine)Values.GetEnumItem("1020f470aeed5f343bc8e8182c9d5f08");
        }
        return indian;
      }
    }

    public static Cuisine Soups
    {
      get
      {
        if (soups == null && Values != null)
        {
          soups = (Cuisine)Values.GetEnumItem("69ba464410437a04cbe1f0b3e0ed51b6");
        }
        return soups;
      }
    }

    public static Cuisine Japanese
    {
      get
      {
        if (japanese == null && Values != null)
        {
          japanese = (Cuisine)Values.GetEnumItem("4a57bd8a590da2647982967615348661");
        }
        return japanese;
      }
    }

    public static Cuisine French
    {
      get
      {
        if (french == null && Values != null)
        {
          french = (Cuisine)Values.GetEnumItem("2b42ceb09d1362844b8b9b5c418602a9");
        }
        return french;
      }
    }

    public static Cuisine Desserts
    {
      get
      {
        if (desserts == null && Values != null)
        {
          desserts = (Cuisine)Values.GetEnumItem("11980ca55e91586458eff630f5406492");
        }
        return desserts;
      }
    }

    public int UnlockAtPlayerLevel
    {
      get
      {
        // Locks is asked only once per run; after that the cached level is returned.
        if (!unlockAtPlayerLevel.HasValue)
        {
          unlockAtPlayerLevel = Locks.GetCuisineUnlockLevel(this);
        }
        return unlockAtPlayerLevel.Value;
      }
    }

    public int NeededFollowersCount
    {
      // Converts the unlock level into a follower target, so this follows whatever
      // ProgressionService reports for that level each time it is read.
      get { return progressionService.Reference.GetFollowerCountRequiredForLevel(UnlockAtPlayerLevel); }
    }

    public float NormalizedUnlockProgress
    {
      // The follower count is cast to float before dividing so the result is a fraction and not an
      // integer quotient: 150 followers against a target of 300 gives 0.5, where integer division
      // would give 0.
      get { return (float)LocalPlayer.Instance.FollowerCountAsInt / NeededFollowersCount; }
    }

    public bool IsBeingUnlocked
    {
      get
      {
        // An unlocked cuisine is never "being unlocked"; a locked one counts as such once
        // followers reach the threshold from Locks, e.g. threshold 200 with 250 followers gives
        // true while IsLocked is still true.
        if (!IsLocked)
        {
          return false;
        }
        int unlockFromFollowerCount = Locks.GetFollowerCountFromWhichToUnlockCuisine(this);
        int followerCount = LocalPlayer.Instance.FollowerCountAsInt;
        return followerCount >= unlockFromFollowerCount;
      }
    }

    public LoadableTexture GUITexture
    {
      // Returns the one texture held by the Values collection, so every cuisine gives the same
      // object here.
      get { return Values.CuisineIconTexture; }
    }

    public Sprite CuisineIcon
    {
      get { return cuisineIcon; }
    }

    public bool UserHasSeenAsUnlocked
    {
      get
      {
        // With no local player, the cuisine is reported as already seen.
        if (LocalPlayer.Instance == null)
        {
          return true;
        }
        return LocalPlayer.Instance.GetUserHasSeenAsUnlocked(this);
      }
    }

    private Recipe SelectedRecipePreview
    {
      get
      {
        // SelectRecipePreview returns true only when no preview could be chosen, so the result is
        // null in that case and otherwise the cached recipe.
        if (SelectRecipePreview())
        {
          return null;
        }
        return selectedRecipePreview;
      }
    }

    /// <summary>
    /// Returns true when selection failed, meaning there is no assigned preview and no recipe with
    /// a prefab. A successful pick is stored in the field, so later calls return the same recipe
    /// instead of drawing again.
    /// </summary>
    private bool SelectRecipePreview()
    {
      if (selectedRecipePreview == null)
      {
        // Recipes without a prefab are left out; if every recipe lacks one, or the cuisine has
        // none, no preview is set.
        List<Recipe> recipesWithPrefab = Recipes.FindAll(recipe => recipe.Prefab != null);
        if (recipesWithPrefab.Count == 0)
        {
          return true;
        }
        selectedRecipePreview = recipesWithPrefab.Random();
      }
      return false;
    }

    public LoadableTexture PresentationGUITexture
    {
      get
      {
        // Reads SelectedRecipePreview twice; the second read returns the same recipe because the
        // first read already fixed the choice.
        if (SelectedRecipePreview == null)
        {
          return null;
        }
        return SelectedRecipePreview.PresentationGUITexture;
      }
    }

    public string DisplayName
    {
      get { return Localization.Localize(displayNameLocalizationKey, true, true, null); }
    }

    public List<Recipe> Recipes
    {
      get
      {
        // The list is rebuilt when it is empty as well as when it is null, so a cuisine with no
        // visible recipes scans every Recipe again on each access.
        if (recipes == null || recipes.Count == 0)
        {
          recipes = new List<Recipe>();
          for (int i = 0; i < Enum<Recipe>.Values.Count; i++)
          {
            Recipe recipe = Enum<Recipe>.Values[i];
            // Only visible recipes whose Cuisine is this same instance are kept, compared by
            // reference.
            if (recipe.Cuisine == this && recipe.IsVisible)
            {
              recipes.Add(recipe);
            }
          }
        }
        // Callers receive the cached list itself, so any change they make to it is seen by every
        // later caller.
        return recipes;
      }
    }

    public bool AreAllRecipesUnlocked
    {
      get
      {
        // A cuisine with no recipes returns true, because the loop has nothing to reject.
        for (int i = 0; i < Recipes.Count; i++)
        {
          Recipe recipe = Recipes[i];
          if (recipe.IsLocked)
          {
            return false;
          }
        }
        return true;
      }
    }

    public LockState InitialLockState
    {
      get { return initialLockState; }
    }

    public bool IsLocked
    {
      get
      {
        // With no local player, nothing counts as locked, and so IsBeingUnlocked also returns
        // false.
        if (LocalPlayer.Instance == null)
        {
          return false;
        }
        return LocalPlayer.Instance.Locks.IsLocked(this);
      }
    }

    public int TipsPerRecipeNeededCount
    {
      get { return tipsPerRecipeNeededCount; }
    }

    public void Preload()
    {
      // Fixes the preview recipe ahead of time so that later PresentationGUITexture reads do not
      // pay for the scan and the random pick.
      SelectRecipePreview();
    }

    public void SetUserHasSeenAsUnlocked(bool hasSeenAsUnlocked)
    {
      // LocalPlayer.Instance must exist here; unlike the getter, this gives no fallback when it is
      // null.
      LocalPlayer.Instance.SetUserHasSeenAsUnlocked(this, hasSeenAsUnlocked);
    }

    protected override void OnValidate()
    {
      base.OnValidate();
      // Fills an empty key from the item name, e.g. a Name of "Italian" gives "CuisineItalian"; a
      // key set by hand is left unchanged.
      if (string.IsNullOrEmpty(displayNameLocalizationKey))
      {
        displayNameLocalizationKey = "Cuisine" + Name;
      }
    }
  }
}
