/*
 * Shows the follower gain and level progress after a dinner party. Setup records the displayed
 * level and the follower count and then calls AddFollowers, which applies the gain and returns the
 * unlocked items. The coroutine draws the bar from the recorded values and animates it to the
 * progress within the new level. It then stamps a sprite picked by the party's score label and
 * shows the level-up popup when any unlocked item is a level-up. The old values must be captured
 * before AddFollowers runs, because afterwards LocalPlayer already holds the new totals.
 */
#region Using Directives

using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using Pelsara.Framework.Attributes;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Localizations;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.TableVisuals;
using Pelsara.Jalribex.Tutorial;
using Pelsara.Jalribex.UI.UIKit;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
    public class FeedBlockFollowers : FeedBlockBase
    {
        #region Serialized Fields

        [SerializeField] private RectTransform             panelRect;
        [SerializeField] private Text                      dinnerPartyResultText;
        [SerializeField] private Text                      dinnerPartyDescriptionText;
        [SerializeField] private Text                      playerLevelText;
        [SerializeField] private Text                      playerProgressionText;
        [SerializeField] private Image                     progressBar;
        [SerializeField] private Image                     backgroundFade;
        [SerializeField] private List<RectTransform>       panelsToHide;
        [SerializeField] private Animation                 stampAnimation;
        [SerializeField] private Image                     stampImage;
        [SerializeField] private CanvasGroup               stampCanvasGroup;
        /// <summary>
        /// Indexed by the ScoreLabel enum cast to int, so the array order must follow that enum.
        /// </summary>
        [SerializeField, EnumAsIndex(typeof(ScoreLabel))] private Sprite[] stamps;
        [SerializeField] private AudioItemReference        scoreCountingLoopSound;
        [SerializeField] private AudioItemReference        stickerSound;

        #endregion

        #region Non-serialized Fields

        private readonly ServiceReference<ProgressionService> progressionService = new ServiceReference<ProgressionService>();
        private readonly ServiceReference<CameraController>   cameraController   = new ServiceReference<CameraController>();
        private TableVisualsController tableVisualsController;
        
        /// <summary>
        /// Items returned by AddFollowers in Setup, later scanned for a level-up and passed to the
        /// level-up popup.
        /// </summary>
        private List<UnlockItem>       unlockedItems;
        private int                    oldFollowersCount;
        private int                    oldLevel;
        /// <summary>
        /// Set only while ShowContentEnumerator scans unlockedItems, and reset in Clear.
        /// </summary>
        private bool                hasLeveledUp;
        private bool               hasUnlock;

        #endregion

        #region Methods

        public override void Clear()
        {
            base.Clear();

            backgroundFade.color        = new Color(0, 0, 0, 0);
            // The panel starts 500 units up and slides to y 0 in ShowContentEnumerator.
            panelRect.anchoredPosition3D      = new Vector3(0, 500.0f, 0);
            panelRect.transform.localScale    = Vector3.one;
            panelRect.gameObject.SetActive(true);
            hasLeveledUp                             = false;
            hasUnlock                                = false;
            SingletonBehaviour<LevelUpPopup>.Instance.Clear();
            stampCanvasGroup.alpha = 0;
        }
        
        public override void Setup(DinnerPartyBlogEntry targetBlogEntry)
        {
            base.Setup(targetBlogEntry);
            
            dinnerPartyResultText.text = LocalizationKeys.PartyResultSuccess.Localized;
            dinnerPartyDescriptionText.gameObject.SetActive(SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial(TutorialID.Step12));

            // Level.Value plus one, the number shown after "lvl." and used for the threshold
            // lookups; with Level.Value 2, oldLevel is 3.
            oldLevel         = LocalPlayer.Instance.Level.Value + 1;
            oldFollowersCount   = LocalPlayer.Instance.FollowerCount.Value;
            
            // Applies the gain to the player at once, so each Setup call adds FollowersToGainCount
            // again.
            unlockedItems = LocalPlayer.Instance.AddFollowers(blogEntry.DinnerPartySession.FollowersToGainCount);

            tableVisualsController = LocationID.DinnerPartyLocationIDs.Visuals.Get<TableVisualsController>();

        }
        
        protected override IEnumerator ShowContentEnumerator()
        {            
            tableVisualsController.DespawnGuests();
            cameraController.Reference.SetRenderingEnabled(true);
            cameraController.Reference.MoveToCameraID(LocationID.CameraIDs.SectionCloseUpIDs.TablePresentationScore);
            
            foreach (RectTransform rectTransform in panelsToHide)
            {
                rectTransform.DoScaleOutTween(animateAlpha: true);
            }
            
            // Worked example: a threshold of 100 for oldLevel, 50 for oldLevel-1 and 80 followers
            // give an amount of 30 out of 50, shown as "30/50" with a fill of 0.6.
            int oldNextlevelThreshold              = progressionService.Reference.GetFollowerCountRequiredForLevel(oldLevel);
            int oldPreviousLevelThreshold   = progressionService.Reference.GetFollowerCountRequiredForLevel(oldLevel - 1);
            int oldTotalNecessaryAmount           = oldNextlevelThreshold - oldPreviousLevelThreshold;
            int oldAmount                         = oldFollowersCount - oldPreviousLevelThreshold;

            playerLevelText.text      = string.Format("lvl. {0}", oldLevel);
            playerProgressionText.text = string.Format("{0}/{1}", oldAmount, oldTotalNecessaryAmount);
            // Casting to float keeps the fill from being truncated by integer division.
            progressBar.fillAmount            = (float) oldAmount / oldTotalNecessaryAmount;

            yield return new WaitForSeconds(1f);

            backgroundFade.DOColor(Color.black, 0.5f);
            var panelTween = panelRect.DOAnchorPosY(0, 0.5f).SetEase(Ease.OutBack);
            yield return panelTween.WaitForCompletionEnumerator();

            if (unlockedItems.Count > 0)
            {
                // Sets hasLeveledUp if any unlocked item is of type LevelUp; the popup at the end
                // depends only on this flag.
                for (int i = 0; i < unlockedItems.Count; i++)
                {
                    var item = unlockedItems[i];
                    if (item.UnlockType == UnlockItem.Type.LevelUp)
                    {
                        hasLeveledUp = true;
                    }
                }
            }

            // When the level rose, the bar first fills to 1. The check below then drops it to 0
            // before it animates to the new progress.
            if (oldLevel < LocalPlayer.Instance.Level.Value + 1)
            {
                yield return progressBar.DOFillAmount(1f, 1).WaitForCompletion();
            }

            float newAmount;
            // At the maximum level the bar shows full, and the level and progress texts keep their
            // old values.
            if (LocalPlayer.Instance.Level.Value == progressionService.Reference.MaximumLevelRecord.Level)
            {
                newAmount = 1;
            }
            else
            {
                // calculate new settings
                int newNextLevelThreshold        = progressionService.Reference.GetFollowerCountRequiredForLevel(LocalPlayer.Instance.Level.Value + 1);
                int newPreviousLevelThreshold    = progressionService.Reference.GetFollowerCountRequiredForLevel(LocalPlayer.Instance.Level.Value);
                int newTotalNecessaryAmount       = newNextLevelThreshold - newPreviousLevelThreshold;
                int newAmountLoaded               = LocalPlayer.Instance.FollowerCount.Value - newPreviousLevelThreshold;
                // Example: thresholds of 200 and 100 with 120 followers give 20/100, a fill of
                // 0.2.
                newAmount                         = (float)newAmountLoaded / newTotalNecessaryAmount;
                playerLevelText.text      = string.Format("lvl. {0}", LocalPlayer.Instance.Level.Value + 1);
                playerProgressionText.text = string.Format("{0}/{1}", newAmountLoaded, newTotalNecessaryAmount);
            }
            // The bar resets only when the new fill is lower than the current one, which happens
            // after a level wrap. For example, the fill goes 0.6 to 1, is reset to 0, and then
            // animates to 0.2.
            if (newAmount < progressBar.fillAmount)
            {
                progressBar.fillAmount = 0f;
            }
            // Not awaited, so the bar fill runs alongside the stamp animation.
            progressBar.DOFillAmount(newAmount, 1f);
            
            var dinnerScore = blogEntry.DinnerPartySession.Score.ScoreLabel;
            stampImage.sprite = stamps[(int)dinnerScore];
            stampCanvasGroup.alpha = 1;
            
            stampAnimation.Play();
            stickerSound.Play();
            yield return stampAnimation.WaitForCompletion();
            
            if (hasLeveledUp)
            {
                // The coroutine waits for the popup to finish, then waits another half second.
                yield return SingletonBehaviour<LevelUpPopup>.Instance.ShowEnumerator(unlockedItems);
                yield return new WaitForSeconds(0.5f);
            }
        }
        
        #endregion
    }
}
