/*
 * A price display whose button can be clicked only while the player's inventory can pay the price.
 * It checks this every frame. When no price is set, it leaves the button's interactable state as
 * it is.
 */
#region Using Directives


using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Pelsara.Jalribex.UI.Shop
{
  [RequireComponent(typeof(Button))]
  public class PriceButton : PriceGUI
  {
    #region Fields

    private Button button;

    /// <summary>
    /// Static, so every price button shares the same service reference.
    /// </summary>
    private static ServiceReference<SpilService> spilService;

    #endregion

    #region Properties

    public Button Button
    {
      // The Button component is looked up on first access and cached; RequireComponent ensures one
      // exists.
      get
      {
        if (this.button == null)
        {
          this.button = GetComponent<Button>();
        }
        return this.button;
      }
    }

    #endregion

    #region Unity callbacks

    private void Update()
    {
      if (this.Price == null)
      {
        return;
      }

      // Polled every frame, so the button follows changes to the inventory without any event.
      this.Button.interactable = spilService.Reference.Inventory.CanPayPrice(this.Price);
    }
    #endregion
  }
}
