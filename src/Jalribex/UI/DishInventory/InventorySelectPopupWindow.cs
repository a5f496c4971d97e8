/*
 * Runs a singleton popup that lists dishes and lets the player pick one. Show stores the list and
 * the callback, opens the window, rebuilds the tiles and clears any earlier selection. Clicking a
 * tile records the dish and moves the highlight to it. Select passes the recorded dish to the
 * callback, if there is both a dish and a callback, and then dispatches a back press. Close only
 * dispatches the back press.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.DishInventory
{
  [RequireComponent(typeof(Window))]
  public class InventorySelectPopupWindow : SingletonBehaviour<InventorySelectPopupWindow>, IOnWindowInitialized
  {
    [SerializeField]
    private Button selectButton;

    [SerializeField]
    private Button closeButton;

    [SerializeField]
    private DishGUIs dishGUIs;

    private Window window;

    /// <summary>
    /// The list passed to Show; it is stored but not read elsewhere in this class.
    /// </summary>
    private List<StoredDish> storedDishes;

    private DishGUI selectedGUI;

    /// <summary>
    /// The dish chosen by clicking, cleared on each Show; null means nothing has been chosen yet.
    /// </summary>
    private StoredDish selectedDish;

    private Action<StoredDish> onDishSelectedCallback;

    public void OnWindowInitialized(Window window)
    {
      this.window = window;

      this.closeButton.onClick.AddListener(OnCloseClicked);
      this.selectButton.onClick.AddListener(OnSelectClicked);

      RegisterInstance(this);
    }

    public void Show(List<StoredDish> storedDishes, Action<StoredDish> onDishSelectedCallback)
    {
      this.storedDishes = storedDishes;
      this.onDishSelectedCallback = onDishSelectedCallback;

      // The window is opened before the tiles are rebuilt.
      this.window.Open();

      this.dishGUIs.Clear();

      this.dishGUIs.Populate(storedDishes, this.OnSelectDish);

      if (this.selectedGUI != null)
      {
        this.selectedGUI.Select(false);
        this.selectedGUI = null;
      }

      // Resetting the dish along with the highlight means Select does nothing until a new tile is
      // clicked.
      this.selectedDish = null;
    }

    private void OnSelectClicked()
    {
      // With no dish chosen, Select behaves like Close.
      if(this.onDishSelectedCallback != null && this.selectedDish != null)
      {
        this.onDishSelectedCallback.Invoke(this.selectedDish);
      }

      this.window.DispatchOnBackPressedEvent();
    }

    private void OnCloseClicked()
    {
      this.window.DispatchOnBackPressedEvent();
    }

    private void OnSelectDish(StoredDish dish)
    {
      // The dish is recorded before the tile lookup, so it is kept even when the tile is already
      // selected or missing.
      this.selectedDish = dish;

      DishGUI dishGUI;
      if (this.dishGUIs.Items.TryGetValue(dish, out dishGUI))
      {
        if (this.selectedGUI != null)
        {
          if (this.selectedGUI == dishGUI)
          {
            return;
          }

          this.selectedGUI.Select(false);
        }

        this.selectedGUI = dishGUI;
      }

      this.selectedGUI.Select(true);
    }
  }
}
