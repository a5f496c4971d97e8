/*
 * Fills the tablet header for recipe windows: the recipe name, the mastery level and a progress
 * bar stand in for the base header's title. The target window must implement IRecipeWindow, or the
 * cast in Open throws.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet
{
    public class TabletHeaderRecipeWindow : TabletHeaderWindow
    {
        [SerializeField]
        private Text titleText;
        [SerializeField]
        private Text levelText;
        [SerializeField]
        private Image progressLevelImage;

        public override void Open(TabletContentWindow targetTabletWindow)
        {
            base.Open(targetTabletWindow);
            var recipeWindow = (IRecipeWindow) targetTabletWindow;
            title.gameObject.SetActive(false);
            titleText.text = recipeWindow.Recipe.DisplayName;
            // Mastery levels are shown counted from one; a MasteryLevel of 0 shows as "1".
            levelText.text = (recipeWindow.Recipe.MasteryLevel + 1).ToString();
            // Image fill expects a value from 0 to 1, so the progress is already normalized.
            progressLevelImage.fillAmount = recipeWindow.Recipe.MasteryProgressNormalized;
        }

        /// <summary>
        /// Left empty to replace the base title fade and slide, so the base title stays hidden and
        /// titleText is shown instead.
        /// </summary>
        public override void OnWindowLoaded()
        {
            
        }
    }
}
