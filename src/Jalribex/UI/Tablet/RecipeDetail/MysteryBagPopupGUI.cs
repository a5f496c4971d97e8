/*
 * A popup that gives an ingredient bag in return for a watched reward ad. Show sets the bag
 * texture and offers the ad and close buttons. A successful ad starts a spin that cycles through
 * quality types and leaves the last one in the shared field ingredientBagType; a failed ad hides
 * the popup. Cook then obtains the bag item for that type, and only in the item's completion
 * callback asks the recipe details window to cook with it.
 */
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.UI.RewardAd;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.RecipeDetail
{
    public class MysteryBagPopupGUI : MonoBehaviour, IOnWindowInitialized, IOnWindowBackPressed
    {
        [SerializeField]
        private Button closeButton;
        [SerializeField]
        private Button showAdButton;
        [SerializeField]
        private Button cookButton;
        [SerializeField]
        private RawImage bagImage;
        [SerializeField]
        private Text descriptionText;

        [SerializeField] 
        private RecipeDetailsWindow recipeDetailsWindow;

        [SerializeField]
        private AnimationCurve animationSpeedCurve = AnimationCurve.EaseInOut(0f, 10f, 10f, 1f);

        private IngredientQualityType ingredientBagType;
        private ServiceReference<RewardAdGUIService> rewardAdService;

        public void Show(Texture mysteryBagTexture)
        { 
            bagImage.texture = mysteryBagTexture;

            this.gameObject.SetActive(true);
            descriptionText.text = LocalizationKeys.TabletRecipesMysteryBagPopUpText.Localized;

            SetActiveControls(descriptionActive: true, cookButtonActive: false, showAdButtonActive: true, closeButtonActive: true);

            // No type is picked until a spin finishes, and the cook button stays hidden until
            // then.
            ingredientBagType = null;
        }
        
        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        public void OnWindowInitialized(Window window)
        {
            // Starts hidden. Listeners are added once here and removed in OnDestroy.
            this.Hide();

            showAdButton.onClick.AddListener(OnShowAdClicked);
            cookButton.onClick.AddListener(OnCookClicked);
            closeButton.onClick.AddListener(Hide);
        }

        public void OnWindowBackPressed()
        {
            // Back is ignored during the spin, because StartAnimation hides the close button.
            if (closeButton.gameObject.activeSelf)
            {
                this.Hide();
            }
        }

        private void OnDestroy()
        {
            showAdButton.onClick.RemoveAllListeners();
            closeButton.onClick.RemoveAllListeners();
            cookButton.onClick.RemoveAllListeners();
        }

        private void OnCookClicked()
        {
            Hide();
            // Cooking waits for the Obtain callback, so it runs after the inventory update rather
            // than right away.
            IngredientBagItem
                .GetItem(ingredientBagType)
                .Obtain("Watched an ad", TrackLocation.MysteryBagPopUp, this.OnCookClickedInventoryUpdated);
        }

        private void OnCookClickedInventoryUpdated()
        {
            recipeDetailsWindow.CookWithQualityType(ingredientBagType);
        }

        private void OnShowAdClicked()
        {
            // Only the description and ad button are hidden, so the popup can still be closed
            // while the ad dialog is open.
            descriptionText.gameObject.SetActive(false);
            showAdButton.gameObject.SetActive(false);

            rewardAdService.Reference.ShowRewardAdDialog(
                AdReason.MysteryIngredientBag,
                LocalizationKeys.TabletRecipesMysteryBagSubText.Localized,
                LocalizationKeys.TabletRecipesMysteryBagPopUpText.Localized,
                LocalizationKeys.OptionRestoreOK.Localized,
                delegate (bool success)
                {
                    if (success)
                    {
                        StartAnimation();
                    }
                    else
                    {
                        Hide();
                    }
                });

        }
        
        private void StartAnimation()
        {
            SetActiveControls(descriptionActive: true, cookButtonActive: false, showAdButtonActive: false, closeButtonActive: false);

            Routine.Start(this.AnimationEnumerator());
        }

        private IEnumerator AnimationEnumerator()
        {
            float timer = 0f;
            // With the default curve, the duration is 10 seconds.
            float duration = animationSpeedCurve.keys[animationSpeedCurve.length - 1].time;

            // The wait between swaps is the reciprocal of the curve value. With the default curve
            // it is 0.1 s at the start and about 1 s near the end.
            float intervalTimer = 1f / animationSpeedCurve.Evaluate(timer);

            int imageIndex = 0;

            ingredientBagType = IngredientQualityType.Values[imageIndex];
            bagImage.texture = ingredientBagType.GetPackageTexture(0);

            descriptionText.text = "\n" + ingredientBagType.DisplayName;

            while (timer < duration)
            {
                timer += Time.deltaTime;
                intervalTimer -= Time.deltaTime;

                if (intervalTimer <= 0f)
                {
                    // Adding instead of assigning carries over any overshoot from a long frame, so
                    // the swap rhythm does not drift.
                    intervalTimer += 1f / animationSpeedCurve.Evaluate(timer);

                    // Range's integer maximum is exclusive, so the step is 1 to Count-1 and the
                    // modulo always lands on a different type. For example, with 4 types at index
                    // 2, a step of 3 gives 5 % 4 = 1.
                    imageIndex += UnityEngine.Random.Range(1, IngredientQualityType.Values.Count);
                    imageIndex %= IngredientQualityType.Values.Count;

                    ingredientBagType = IngredientQualityType.Values[imageIndex];
                    bagImage.texture = ingredientBagType.GetPackageTexture(0);

                    descriptionText.text = "\n" + ingredientBagType.DisplayName;

                    // Completing any running punch first resets the scale, so punches do not
                    // stack.
                    bagImage.transform.DOKill(true);
                    bagImage.transform.DOPunchScale(Vector3.one * 0.1f, 0.1f, 0, 1f);

                    AudioController.Play("menu_general_button_select");
                }

                yield return null;
            }

            // The result is whatever type the last swap showed.
            ingredientBagType = IngredientQualityType.Values[imageIndex];
                    
            descriptionText.text = string.Format("{0}:\n {1}!", LocalizationKeys.TabletRecipesMysteryBag.Localized, ingredientBagType.DisplayName);

            // Only now can the player cook or close.
            SetActiveControls(descriptionActive: true, cookButtonActive: true, showAdButtonActive: false, closeButtonActive: true);
        }

        /// <summary>
        /// Sets the visibility of the four controls together for each popup state.
        /// </summary>
        private void SetActiveControls(bool descriptionActive, bool cookButtonActive, bool showAdButtonActive, bool closeButtonActive)
        {
            descriptionText.gameObject.SetActive(descriptionActive);
            cookButton.gameObject.SetActive(cookButtonActive);
            showAdButton.gameObject.SetActive(showAdButtonActive);
            closeButton.gameObject.SetActive(closeButtonActive);
        }
    }
}
