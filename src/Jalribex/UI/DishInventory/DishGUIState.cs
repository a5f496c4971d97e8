/*
 * Serves as the base for one visual variant of a dish tile. It keeps the StoredDish it was given
 * and activates its own GameObject only when the dish's CurrentState equals the slot kind that the
 * subclass reports through State; the base reports Empty. Initialize also copies this variant's
 * Scored flag onto the dish. Subclasses that change Scored must therefore set it before calling
 * base.Initialize.
 */
#region Using Directives

using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Shop;
using Pelsara.Jalribex.UI.Tablet;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

#endregion

namespace Pelsara.Jalribex.UI.DishInventory
{
  public class DishGUIState : MonoBehaviour
  {
    #region Fields

    protected StoredDish dish;

    private bool scored;

    #endregion

    #region Properties

    /// <summary>
    /// Subclasses override this with the slot kind they display; the comparison in UpdateState uses
    /// it.
    /// </summary>
    protected virtual StoredDish.Slot State { get { return StoredDish.Slot.Empty; } }

    protected bool Scored
    {
      get { return this.scored; }
      set { this.scored = value; }
    }

    #endregion

    #region Public

    public virtual void Initialize(StoredDish targetItem)
    {
      this.dish = targetItem;
      // Every variant of a tile writes this flag to the same dish, so the value left on the dish
      // is the one from the last variant initialized.
      this.dish.IsScored = Scored;

      UpdateState();
    }

    /// <summary>
    /// Exactly one outcome per call: the GameObject is switched on when the states match and off
    /// otherwise.
    /// </summary>
    public void UpdateState()
    {
      if (dish.CurrentState == State)
      {
        Activate();
      }
      else
      {
        Deactivate();
      }
    }

    protected virtual void Deactivate()
    {
      gameObject.SetActive(false);
    }

    protected virtual void Activate()
    {
      gameObject.SetActive(true);
    }

    #endregion
  }
}
