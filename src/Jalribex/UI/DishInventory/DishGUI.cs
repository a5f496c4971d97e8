/*
 * Drives one dish tile in an inventory list. Initialize stores the dish and hands it to every
 * child state object, and each of those shows itself only for its own slot state. Select toggles a
 * highlight image. A click plays a sound and reports the stored dish through the callback that the
 * owning list assigns with SetClickCallback.
 */
#region Using Directives

using System;

using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.UI.UIKit.Items.Recipes;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

#endregion

namespace Pelsara.Jalribex.UI.DishInventory
{
  public class DishGUI : MonoBehaviour, IItemGUI<StoredDish>, IPointerClickHandler
  {
    #region Fields

    /// <summary>
    /// Child state views, one per slot kind; all of them share the same StoredDish.
    /// </summary>
    [SerializeField]
    private DishGUIState[] guiStates;

    [SerializeField]
    private Image selected;

    private StoredDish storedDish;

    private RecipeGUIStatus currentGUIStatus;

    private Action<StoredDish> onRecipeCallback;

    #endregion

    #region Public

    /// <summary>
    /// Every state receives the same dish and decides its own visibility, so only the state
    /// matching the dish's current slot ends up active.
    /// </summary>
    public void Initialize(StoredDish targetItem)
    {
      this.storedDish = targetItem;

      foreach (var dishGuiState in this.guiStates)
      {
        dishGuiState.Initialize(this.storedDish);
      }
    }

    public void Select(bool active)
    {
      // Only the highlight image is toggled; the tile itself stays visible.
      this.selected.gameObject.SetActive(active);
    }

    public void OnShow()
    {
    }

    /// <summary>
    /// Re-evaluates which child state is visible, for use after the dish's slot state has changed.
    /// </summary>
    private void UpdateStates()
    {
      foreach (var state in this.guiStates)
      {
        state.UpdateState();
      }
    }

    public void SetClickCallback(Action<StoredDish> targetOnRecipeCallback)
    {
      this.onRecipeCallback = targetOnRecipeCallback;
    }

    #endregion

    #region IPointerClickHandler implementation

    /// <summary>
    /// Called by the EventSystem when this object is clicked.
    /// </summary>
    /// <param name="eventData">Current event.</param>
    public void OnPointerClick(PointerEventData eventData)
    {
      AudioController.Play("menu_general_button_select");

      // The click sound plays even when no callback has been assigned, in which case nothing else
      // happens.
      if (this.onRecipeCallback != null)
      {
        this.onRecipeCallback(this.storedDish);
      }
    }

    #endregion
  }
}
