using Pelsara.Jalribex.Backend.Daltavik;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Shop
{
  /// <summary>
  /// Shows a price for an amount of items: the total in its text, and the icon of the currency it
  /// is paid in (none for a real-money price, whose text is the store's display price).
  /// </summary>
  public class PriceGUI : MonoBehaviour
  {
    [SerializeField]
    private Text priceText;

    [SerializeField]
    private GameObject softCurrencyIcon;

    [SerializeField]
    private GameObject hardCurrencyIcon;

    /// <summary>
    /// The price of one item, as last set.
    /// </summary>
    public Price Price { get; private set; }

    public void SetPrice(Price price, int amount = 1)
    {
      this.Price = price;
      this.priceText.text = price.DisplayPriceWithAmount(amount);

      bool isCurrency = price.Type == PriceType.Currency;
      if (this.softCurrencyIcon != null)
      {
        this.softCurrencyIcon.SetActive(isCurrency && price.CurrencyType == CurrencyType.Soft);
      }
      if (this.hardCurrencyIcon != null)
      {
        this.hardCurrencyIcon.SetActive(isCurrency && price.CurrencyType == CurrencyType.Hard);
      }
    }
  }
}
