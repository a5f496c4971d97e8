namespace Pelsara.Jalribex.UI.Tablet.RecipeDetail
{
    using Backend.Daltavik;
    using Gameplay.Utensils;
    using General;
    using Shop;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Shown in the recipe details when the recipe needs a utensil the player has not bought: the
    /// utensil's name, picture and price; its button opens the buy popup, and once bought the
    /// details window shows the cook layout again.
    /// </summary>
    public class BuyableUtensilGUI : MonoBehaviour
    {
        [SerializeField]
        private Text nameText;

        [SerializeField]
        private RawImage picture;

        [SerializeField]
        private PriceButton priceButton;

        private BuyableUtensil utensil;

        public BuyableUtensil Utensil { get { return utensil; } }

        private void Awake()
        {
            priceButton.Button.onClick.AddListener(OnClickBuy);
        }

        public void SetUtensil(BuyableUtensil targetUtensil)
        {
            utensil = targetUtensil;
            nameText.text = utensil.DisplayName;
            if (!utensil.GUITexture.IsLoaded)
            {
                utensil.GUITexture.Load();
            }
            picture.texture = utensil.GUITexture.Texture;
            priceButton.SetPrice(utensil.ShopItem.SingleItemPackage.Price);
        }

        private void OnClickBuy()
        {
            RecipeDetailsWindow window = GetComponentInParent<RecipeDetailsWindow>();
            SingletonBehaviour<BuyPopupWindow>.Instance.Show(new BuyPopupWindow.PurchaseInfo(
                utensil.ShopItem.SingleItemPackage,
                1,
                string.Empty,
                utensil.DisplayName,
                TrackLocation.BuyUtensilPopUp,
                window.UpdateState,
                null,
                null));
        }
    }
}
