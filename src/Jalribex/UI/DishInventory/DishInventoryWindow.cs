/*
 * Runs the tablet's dish storage window. Each time the window is shown, ShowDishes clears any
 * previous selection and rebuilds the tile list. The list holds the stored dishes up to the
 * unlocked count, then empty dishes for unlocked slots that are not filled, then one purchasable
 * slot when more slots can still be unlocked. The list stays hidden until OnWindowLoaded switches
 * it back on. Clicking a tile highlights it and shows that dish in the selected-dish view.
 */
#region Using Directives

using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.UI.Tablet;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Pelsara.Jalribex.UI.DishInventory
{
  #region Using Directives

  using System.Collections.Generic;

  #endregion

  public class DishInventoryWindow : TabletContentWindow, IOnWindowShow, IOnWindowHide, IOnWindowLoaded, IOnWindowInitialized
  {
    #region Fields

    [SerializeField]
    private DishGUIs dishesGuis;

    [SerializeField]
    private SelectedDishView selectedView;

    [SerializeField]
    private Text slotsAmount;

    /// <summary>
    /// Supplies the unlocked and maximum slot counts and the list of stored dishes.
    /// </summary>
    private ServiceReference<DishInventoryService> dishInventoryService;

    /// <summary>
    /// The tile currently highlighted, or null when nothing is selected.
    /// </summary>
    private DishGUI selectedGUI;

    #endregion

    #region Properties

    protected override LocalizationKey WindowTitleLocalizationKey { get { return (LocalizationKey)"TabletWindowStorage"; } }

    #endregion

    #region IOnWindowInitialized implementation

    public void OnWindowInitialized(Window window)
    {
      // The detail view receives this window once, when the window is first initialized.
      this.selectedView.Initialize(this);
    }

    #endregion

    #region IOnWindowLoaded implementation

    public void OnWindowLoaded()
    {
      this.dishesGuis.gameObject.SetActive(true);
    }

    #endregion

    #region IOnWindowShow implementation

    public void OnWindowShow()
    {
      // Any highlight left from the last visit is cleared so that a fresh list starts with no
      // selection.
      if (this.selectedGUI != null)
      {
        this.selectedGUI.Select(false);
        this.selectedGUI = null;
      }

      this.ShowDishes();
    }

    #endregion

    #region IOnWindowHide implementation

    public void OnWindowHide()
    {
      // The detail view is hidden together with the window.
      this.selectedView.Hide();
    }

    #endregion

    private void ShowDishes()
    {
      var dishCount = this.dishInventoryService.Reference.UnlockedDishCount;
      var maxDishCount = this.dishInventoryService.Reference.MaxDishCount;

      this.dishesGuis.Clear();
      // Populating with an empty list only resets the list and registers the selection callback;
      // tiles are then added one at a time below.
      this.dishesGuis.Populate(new List<StoredDish>(), this.OnSelectDish);

      var storedDishes = this.dishInventoryService.Reference.GetStoredDishes();

      // At most dishCount stored dishes are shown. With 6 stored and 4 unlocked, n is 4.
      for (int i = 0, n = Mathf.Min(storedDishes.Count, dishCount); i < n; i++)
      {
        this.dishesGuis.AddItem(storedDishes[i]);
      }

      // Unlocked slots without a dish get empty placeholders. With 4 unlocked and 2 stored, n is 2
      // and two empty tiles are added; when more are stored than unlocked, n is negative and the
      // loop does not run.
      for (int i = 0, n = dishCount - storedDishes.Count; i < n; i++)
      {
        this.dishesGuis.AddItem(new StoredDish());
      }

      var nextUnlockItem = LocalPlayer.Instance.Locks.GetNextInventoryDishSlotPackage();

      // The purchasable tile appears only while the maximum has not been reached and a next unlock
      // package exists.
      if (maxDishCount > dishCount && nextUnlockItem != null)
      {
        this.dishesGuis.AddItem(new StoredDish(nextUnlockItem));
      }

      // Hidden here and switched back on in OnWindowLoaded.
      this.dishesGuis.gameObject.SetActive(false);

      // Shown as unlocked over maximum, for example "4 / 8".
      this.slotsAmount.text = string.Format("{0} / {1}", dishCount, maxDishCount);
    }

    private void OnSelectDish(StoredDish dish)
    {
      DishGUI dishGUI;
      // When the dish has no tile, selectedGUI is not changed, so the previous tile keeps the
      // highlight.
      if (this.dishesGuis.Items.TryGetValue(dish, out dishGUI))
      {
        if (this.selectedGUI != null)
        {
          if (this.selectedGUI == dishGUI)
          {
            // Clicking the tile that is already selected does nothing, and the detail view is not
            // shown again.
            return;
          }

          this.selectedGUI.Select(false);
        }

        this.selectedGUI = dishGUI;
      }

      this.selectedView.Show(dish);
      this.selectedGUI.Select(true);
    }
  }
}
