/*
 * Shows the friends who seasoned the party, adding each one's score to a running total, and then
 * counts up the party's total score. CanBeDisplayed turns the block off when there are no
 * seasoners.
 */
#region Using Directives

using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.UI.Tablet.FriendsList;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
    public class FeedBlockSeasoning : FeedBlockBase
    {
        #region Serialized Fields

        [SerializeField] private FriendGUIs         friendGuIs;
        [SerializeField] private Text               cumulativeScoreText;
        [SerializeField] private Text               dinnerPartyScoreText;

        #endregion

        #region Methods

        public override bool CanBeDisplayed
        {
            get { return blogEntry.DinnerPartySession.Seasoners.Count > 0; }
        }
        
        public override void Clear()
        {
            base.Clear();
            
            friendGuIs.Clear();
            cumulativeScoreText.text = string.Empty;
        }
        
        protected override IEnumerator ShowContentEnumerator()
        {
            IList<Player>       seasoners = blogEntry.DinnerPartySession.Seasoners;
            DinnerPartyScore score     = blogEntry.DinnerPartySession.Score;
            
            friendGuIs.Populate(seasoners);

            // count and i advance together, so Seasoners[count] is the same player as
            // seasoners[i].
            for (int count = 0, cumulativeScore = 0,  i = 0; i < seasoners.Count; count++, i++)
            {
                // Each score is cast to int before it is added. Scores of 10 and 5 show "+10" and
                // then "+15", and every seasoner ID must be a key in the map.
                cumulativeScore += (int)score.SeasonerPlayerIdToScore[seasoners[i].ID];

                friendGuIs.Show(blogEntry.DinnerPartySession.Seasoners[count], 0);
                cumulativeScoreText.DONumber(cumulativeScore, 
                                                       UI.UIKit.UiKitConfiguration.Instance.ScaleInTime, 
                                                       "+{0}");
                yield return new WaitForSeconds(0.6f);
            }

            // The total score counts up over half a second, and the coroutine waits the same time.
            dinnerPartyScoreText.DONumber((int)score.TotalScore, 0.5f);
            yield return new WaitForSeconds(0.5f);
        }

        #endregion
    }
}
