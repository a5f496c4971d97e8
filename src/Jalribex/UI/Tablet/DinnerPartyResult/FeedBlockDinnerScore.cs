/*
 * Feed block that counts up the dinner score. It slides in, pops in the chef hat, fades in the
 * title and counts up to the minigames score. For each bonus above zero, it grows the score panel
 * by 50 units, reveals the next bonus line with its percentage and counts on to the new total.
 * Finally it shows the star rating. Clear puts every element back in its starting state, so the
 * block can be played again.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Localizations;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.UI.RecipeResults;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{

    public class FeedBlockDinnerScore : FeedBlockBase
    {
        [SerializeField]
        private Text titleText = null;
        [SerializeField]
        private StarResultsGUI starResults = null;
        [SerializeField]
        private Text dinnerScoreText = null;
        [SerializeField]
        private Image chefHatImage = null;
        [SerializeField]
        private RectTransform scoreRect = null;
        [SerializeField]
        private Text[] bonusesText = null;
        [SerializeField]
        AudioItemReference scoreCountingLoopSound;

        public override void Clear()
        {
            base.Clear();
            this.transform.localScale = Vector3.one;
            // Parked 500 units above its resting Y; ShowContentEnumerator slides it down to 0.
            this.RectTransform.anchoredPosition3D = new Vector3(0, 500, 0);
            this.dinnerScoreText.text = string.Empty;
            this.titleText.color = new Color(1, 1, 1, 0);
            this.chefHatImage.transform.localScale = new Vector3(0, 0, 0);
            this.starResults.Clear();
            // 640 by 390 is the base panel size; each bonus shown adds 50 to the height.
            scoreRect.sizeDelta = new Vector2(640, 390);
            foreach (var item in bonusesText)
            {
                // Bonus lines start at zero scale and are revealed in slot order by
                // ShowBonusEnumerator.
                item.transform.localScale = Vector3.zero;
            }
        }
        protected override IEnumerator ShowContentEnumerator()
        {
            yield return RectTransform.DOAnchorPosY(0, 0.5f).SetEase(Ease.OutBack).WaitForCompletionEnumerator();
            UiKitConfiguration.DoScaleInTween(this.chefHatImage.transform, 0, false);
            // The fade is not awaited, so it runs at the same time as the score count.
            this.titleText.DOFade(1, 0.3f);

            // The running total starts at the minigames score cast to int; each bonus is added to
            // it in turn.
            int score = (int)blogEntry.DinnerPartySession.Score.MinigamesScore;
            float scoreSize = 390;
            // Counts the bonuses shown so far, so each one takes the next bonusesText slot. Up to
            // four bonuses can appear, which needs four slots.
            int bonusIndex = 0;
            scoreCountingLoopSound.Play();
            yield return dinnerScoreText.DONumber(score, 1).SetDelay(0.15f).WaitForCompletionEnumerator();
            if (blogEntry.DinnerPartySession.Score.IngredientsBonusScore > 0)
            {

                score += (int)blogEntry.DinnerPartySession.Score.IngredientsBonusScore;
                // The bonus is shown as a rounded percentage of the minigames score.
                int bonus = Mathf.RoundToInt((blogEntry.DinnerPartySession.Score.IngredientsBonusScore / blogEntry.DinnerPartySession.Score.MinigamesScore) * 100);
                int tScore = score;
                // Height grows before it is copied: the first bonus shown gets 440, the second
                // 490, and so on.
                float scoreSizeTo = scoreSize += 50;
                // Post-increment, so the first bonus shown uses slot 0 and the next one slot 1.
                int tbonusIndex = bonusIndex++;
                yield return ShowBonusEnumerator(tScore, scoreSizeTo, tbonusIndex, bonus, LocalizationKeys.TabletIngredientsBonus.Localized);
            }
            if (blogEntry.DinnerPartySession.Score.RecipeMasteryBonusScore > 0)
            {
                score += (int)blogEntry.DinnerPartySession.Score.RecipeMasteryBonusScore;
                int bonus = Mathf.RoundToInt((blogEntry.DinnerPartySession.Score.RecipeMasteryBonusScore / blogEntry.DinnerPartySession.Score.MinigamesScore) * 100);

                int tScore = score;
                float scoreSizeTo = scoreSize += 50;
                int tbonusIndex = bonusIndex++;
                yield return ShowBonusEnumerator(tScore, scoreSizeTo, tbonusIndex, bonus, LocalizationKeys.TabletRecipesDishMasteryBonus.Localized);
            }
            if (blogEntry.DinnerPartySession.Score.SeasoningScore > 0)
            {
                score += (int)blogEntry.DinnerPartySession.Score.SeasoningScore;
                int bonus = Mathf.RoundToInt((blogEntry.DinnerPartySession.Score.SeasoningScore / blogEntry.DinnerPartySession.Score.MinigamesScore) * 100);

                int tScore = score;
                float scoreSizeTo = scoreSize += 50;
                int tbonusIndex = bonusIndex++;
                yield return ShowBonusEnumerator(tScore, scoreSizeTo, tbonusIndex, bonus, LocalizationKeys.TabletSeasoningBonus.Localized);
            }
            if (blogEntry.DinnerPartySession.Score.TableDecorationScore > 0)
            {
                score += (int)blogEntry.DinnerPartySession.Score.TableDecorationScore;
                int bonus = Mathf.RoundToInt((blogEntry.DinnerPartySession.Score.TableDecorationScore / blogEntry.DinnerPartySession.Score.MinigamesScore) * 100);

                int tScore = score;
                float scoreSizeTo = scoreSize += 50;
                int tbonusIndex = bonusIndex++;
                yield return ShowBonusEnumerator(tScore, scoreSizeTo, tbonusIndex, bonus, LocalizationKeys.TableDecorationsBonus.Localized);
            }
            // The counting loop sound stops once the last count has finished.
            scoreCountingLoopSound.StopLast();
            ScoreLabel dinnerScore = blogEntry.DinnerPartySession.Score.ScoreLabel;
            // Passes the label's numeric value plus one, so a label with value 0 asks for one
            // star.
            yield return this.starResults.ShowStarsEnumerator((int)dinnerScore + 1);

        }
        IEnumerator ShowBonusEnumerator(int score, float scoreSize, int bonusIndex, int bonus, string content)
        {
            var bonusText = this.bonusesText[bonusIndex];
            // The panel finishes growing before the new bonus line gets its text and scales in.
            yield return this.scoreRect.DOSizeDelta(new Vector2(640, scoreSize), 0.3f).WaitForCompletionEnumerator();
            // Produces e.g. "+15% " followed by the localized bonus name.
            bonusText.text = string.Format("+{0}% {1}", bonus, content);
            yield return UiKitConfiguration.DoScaleInTween(bonusText.transform, 0, true);
            // Counts from the number currently shown up to this bonus's running total.
            yield return this.dinnerScoreText.DONumber(score, 1).SetDelay(0.15f).WaitForCompletionEnumerator();
        }
    }
}
