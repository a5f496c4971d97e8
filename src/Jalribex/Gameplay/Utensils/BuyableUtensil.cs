/*
 * Extends Utensil with shop behavior. Ownership comes from the linked shop Item, and lock status
 * from the recipes that depend on this utensil. CurrentState combines the two, with ownership
 * taking precedence over the lock. Buying and obtain callbacks are passed on to that shop Item.
 */
using System;
using UnityEngine;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Framework.Core.ServiceLocator;
using System.Collections.Generic;
using System.Linq;

namespace Pelsara.Jalribex.Gameplay.Utensils
{

  public partial class BuyableUtensil : Utensil, UI.UIKit.IGUIState<BuyableUtensil.State>
  {

    [NonSerialized] private static ServiceReference<SpilService> spilService;

    [SerializeField] private EnvironmentButtonID environmentButtonID;
    [SerializeField] private Vector3 positionOffset;

    /// <summary>
    /// Built once as a deferred LINQ query. The filter reruns on each IsLocked read, so changes in
    /// recipe availability show up.
    /// </summary>
    private IEnumerable<Recipe> lockingRecipes;

    public BuyableUtensil.State CurrentState
    {
      get
      {
        // Ownership is checked first, so an owned utensil with no available recipe still reports
        // Owned.
        if (IsOwned)
          return BuyableUtensil.State.Owned;

        if (IsLocked)
          return BuyableUtensil.State.Locked;

        return BuyableUtensil.State.Purchasable;
      }
    }

    public EnvironmentButtonID EnvironmentButtonID
    {
      get
      {
        return environmentButtonID;
      }
    }

    public Vector3 PositionOffset
    {
      get
      {
        return positionOffset;
      }
    }

    public bool IsLocked
    {
      get
      {
        if (lockingRecipes == null)
          lockingRecipes = from r in Recipe.Values where r.DependsOnUtensil == this select r;

        // Locked when no dependent recipe is available. With no dependent recipes at all, the
        // count is 0 and the utensil is locked. Example: two dependent recipes with one available
        // give a count of 1, so it is unlocked.
        return lockingRecipes.Count(r => r.IsAvailable) == 0;
      }
    }

    public bool IsOwned
    {
      get
      {
        return ShopItem.IsOwned;
      }
    }

    public void Buy(PaymentCallback callback)
    {
      ShopItem.SingleItemPackage.Buy(TrackLocation.BuyUtensilPopUp, callback, null, null);
    }

    public void SetOnObtainCallback(Item.OnObtainedItem onObtainedCallback)
    {
      // Each call adds another handler, so subscribing the same handler twice makes it run twice.
      ShopItem.OnObtainedCallback += onObtainedCallback;
    }

    public Item ShopItem
    {
      get
      {
        // Looked up through the generic Item mapping on every access, not cached in this class.
        return Item<BuyableUtensil, BuyableUtensilItem>.GetItem(this);
      }
    }

  }

}
