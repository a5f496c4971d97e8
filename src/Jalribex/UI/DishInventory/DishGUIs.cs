/*
 * A keyed list of dish tiles, with StoredDish as the key and DishGUI as the view. It stores a
 * selection callback and passes it to every tile added afterwards, whether through Populate or by
 * calling AddItem directly. It also starts the tile animations once the window has loaded.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.UI.UIKit.Items.Recipes;

using UnityEngine;

#endregion

namespace Pelsara.Jalribex.UI.DishInventory
{
  public class DishGUIs : AnimatedItemDictionaryGUI<StoredDish, DishGUI>, IOnWindowLoaded
  {
    #region Fields

    private Action<StoredDish> onDishSelectedCallback;

    #endregion

    #region Public

    public void Populate(IList<StoredDish> collection, Action<StoredDish> targetOnSelectCallback)
    {
      // The callback is stored before populating, so tiles created during Populate already get it.
      this.onDishSelectedCallback = targetOnSelectCallback;

      this.Populate(collection);
    }

    public override DishGUI AddItem(StoredDish itemId)
    {
      // The base list creates and registers the tile; the click callback is set on top of that.
      var item = base.AddItem(itemId);
      item.SetClickCallback(this.onDishSelectedCallback);
      return item;
    }

    public void OnWindowLoaded()
    {
      this.AnimateAll();
    }
    #endregion
  }
}
