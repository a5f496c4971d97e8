/*
 * Runs a singleton popup that offers to sell a dish or keep it in storage. Initialization wires
 * the buttons, finds the dish inventory window and registers the instance. Show must come before a
 * button press, because it sets the dish being offered and opens the window. Both the close button
 * and the storage button dispatch a back press, and handling that back press opens the dish
 * inventory window. Selling closes the popup only when the inventory service reports success.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Tablet;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.DishInventory
{
  [RequireComponent(typeof(Window))]
  public class InventoryFullPopupWindow : SingletonBehaviour<InventoryFullPopupWindow>, IOnWindowInitialized, IOnWindowBackPressed
  {
    [SerializeField]
    private Text sellPrice;

    [SerializeField]
    private Button storageButton;

    [SerializeField]
    private Button sellButton;

    [SerializeField]
    private Button closeButton;

    [SerializeField]
    private Transform coinIcon;

    /// <summary>
    /// The Window this component sits on, required by RequireComponent and captured during
    /// initialization.
    /// </summary>
    private Window window;

    private DishInventoryWindow dishInventoryWindow;

    private StoredDish dish;

    private ServiceReference<DishInventoryService> dishInventoryService;

    public void OnWindowInitialized(Window window)
    {
      this.window = window;

      // The storage window is looked up once here and reused each time the back press is handled.
      this.dishInventoryWindow = Pelsara.Framework.UserInterface.WindowID.Main.DishInventory.GetWindow() as DishInventoryWindow;

      // The close button and the storage button share one handler, so closing also leads to the
      // storage window.
      this.closeButton.onClick.AddListener(OnStorageClicked);
      this.storageButton.onClick.AddListener(OnStorageClicked);
      this.sellButton.onClick.AddListener(OnSellClicked);

      // The instance is registered only after the buttons are wired, so the singleton is not
      // exposed half set up.
      RegisterInstance(this);
    }

    public void Show(StoredDish dish)
    {
      this.dish = dish;
      // The sell price is shown as a plain number taken from the dish.
      this.sellPrice.text = dish.SellPrice.ToString();

      this.window.Open();
    }

    private void OnStorageClicked()
    {
      this.window.DispatchOnBackPressedEvent();
    }

    private void OnSellClicked()
    {
      // The coin icon's transform is passed to the sale along with the dish; when SellDish returns
      // false, the popup stays open.
      if (this.dishInventoryService.Reference.SellDish(this.dish, this.coinIcon.transform))
      {
        this.window.Close(false);
      }
    }

    /// <summary>
    /// Any back press, whether from the buttons or elsewhere, opens the storage window.
    /// </summary>
    public void OnWindowBackPressed()
    {
      this.dishInventoryWindow.Open();
    }
  }
}
