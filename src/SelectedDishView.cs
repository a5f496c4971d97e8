/*
 * Detail panel for a selected dish. For a full slot it shows the name, score, mastery level, sell
 * price and picture, and it offers a sell button. Any other slot state hides the panel, though the
 * scale-in tween still runs. A successful sale reloads the inventory window and scales the panel
 * out. The window to reload either comes from the caller or is looked up as the main inventory
 * window.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SelectedDishView : MonoBehaviour
{
    [SerializeField]
    private Text title = default(Text);

    [SerializeField]
    private Text score = default(Text);

    [SerializeField]
    private Text level = default(Text);

    [SerializeField]
    private Text price = default(Text);

    [SerializeField]
    private RawImage image = default(RawImage);

    [SerializeField]
    private Button sellDishButton = default(Button);

    [SerializeField]
    private Transform coinIcon = default(Transform);

    private Pelsara.Framework.Core.ServiceLocator.ServiceReference<Pelsara.Jalribex.Gameplay.DishInventory.DishInventoryService> dishInventoryService = new Pelsara.Framework.Core.ServiceLocator.ServiceReference<Pelsara.Jalribex.Gameplay.DishInventory.DishInventoryService>();
    /// <summary>
    /// The dish last passed to Show. It is null until then, which the sell handler checks.
    /// </summary>
    private Pelsara.Jalribex.Gameplay.DishInventory.StoredDish dish;
    private Pelsara.Jalribex.UI.Tablet.TabletContentWindow dishInventoryWindow;

    public void Initialize()
    {
        // Finds the window to reload after a sale by itself. Each Initialize call adds another
        // sell listener, so only one overload is called, and only once.
        dishInventoryWindow = Pelsara.Framework.UserInterface.WindowID.Main.Inventory.GetWindow() as Pelsara.Jalribex.UI.Inventory.InventoryWindow;
        sellDishButton.onClick.AddListener(OnClickSell);
    }

    /// <summary>
    /// The window that holds this view is reloaded after a sale.
    /// </summary>
    public void Initialize(Pelsara.Jalribex.UI.Tablet.TabletContentWindow window)
    {
        dishInventoryWindow = window;
        sellDishButton.onClick.AddListener(OnClickSell);
    }

    public void Show(Pelsara.Jalribex.Gameplay.DishInventory.StoredDish dish)
    {
        this.dish = dish;

        // Only full slots have details to show. Empty, scored and purchasable slots hide the
        // panel.
        if (dish.CurrentState == Pelsara.Jalribex.Gameplay.DishInventory.StoredDish.Slot.Full)
        {
            gameObject.SetActive(true);

            title.text = dish.Recipe.DisplayName;
            score.text = dish.TotalScore.ToString();
            level.text = dish.MasteryLevel.ToString();
            price.text = dish.SellPrice.ToString();
            // The texture is used as it is, with no load step here.
            image.texture = dish.Recipe.PresentationGUITexture.Texture;
        }
        else
        {
            gameObject.SetActive(false);
        }


        // Runs for every call, including the one that just deactivated the object.
        Pelsara.Jalribex.UI.UIKit.UiKitConfiguration.DoScaleInTween(transform, 0, true, false);
    }

    public void Hide()
    {
        // The object is deactivated only once the scale-out tween completes, so the animation can
        // be seen.
        Pelsara.Jalribex.UI.UIKit.UiKitConfiguration.DoScaleOutTween(transform, 0).OnComplete(() =>
             {
                 gameObject.SetActive(false);
             });
    }

    private void OnClickSell()
    {
        // Selling a dish that was never shown is ignored. When SellDish returns false, the panel
        // and list stay as they are.
        if (dish != null && dishInventoryService.Reference.SellDish(dish, coinIcon.transform))
        {
            // Reloading rebuilds the list without the sold dish before the panel scales out.
            dishInventoryWindow.ReloadWindow();
            Hide();
        }
    }
}
