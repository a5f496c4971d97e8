/*
 * Shows a clickable preview of the local player's first pending reward box. Awake builds one
 * hidden box model per visual, and each frame Update compares the player's reward count with the
 * count cached when the box was shown. Clicking opens the displayed box through its Open method.
 */
using System.Collections.Generic;
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.Rewards
{
    public class RewardButton : MonoBehaviour, IPointerClickHandler
    {
        RewardBoxController boxController;

        RewardBox rewardBox;

        bool shown;

        Dictionary<RewardBoxVisual, RewardBoxController> rewardVisualToController = new Dictionary<RewardBoxVisual, RewardBoxController>();

        /// <summary>
        /// -1 until a box is shown; afterwards it holds the count seen at show time or the highest
        /// count seen since.
        /// </summary>
        int rewardCount = -1;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (rewardBox != null)
            {
                rewardBox.Open();
            }   
        }

        private void Awake()
        {
            SpawnRewardVisuals();
        }

        private void SpawnRewardVisuals()
        {
            foreach (RewardBoxVisual rewardVisual in Pelsara.Framework.Enums.Enum<RewardBoxVisual>.Values)
            {
                RewardBoxController boxController = Instantiate(rewardVisual.Prefab).GetComponent<RewardBoxController>();
                boxController.transform.SetParent(transform);
                boxController.transform.ResetLocal();
                boxController.gameObject.SetActive(false);
                
                rewardVisualToController.Add(rewardVisual, boxController);
            }
        }

        /// <summary>
        /// Shows a box when rewards exist and none is shown, and hides it when the count falls
        /// below the cached value or the player is absent or has no rewards. A rising count only
        /// updates the cache, so the previewed box stays the same. Example: shown at 2, a count of
        /// 3 just caches 3; a count of 1 hides it, and the next frame shows RewardBoxes[0] again.
        /// </summary>
        void Update()
        {
            if (LocalPlayer.Instance != null && LocalPlayer.Instance.RewardCount > 0)
            {
                if (shown == false)
                {
                    ShowRewardBox();
                }
                else if(rewardCount != LocalPlayer.Instance.RewardCount)
                {
                    if (rewardCount > LocalPlayer.Instance.RewardCount)
                    {
                        HideRewardBox();
                    }
                    else
                    {
                        rewardCount = LocalPlayer.Instance.RewardCount;
                    }
                }
            }
            else
            {
                if (shown)
                {
                    HideRewardBox();
                }
            }
        }

        /// <summary>
        /// Always previews RewardBoxes[0], picks the model for its visual and fires the Preview
        /// trigger.
        /// </summary>
        void ShowRewardBox()
        {
            shown = true;

            rewardCount = LocalPlayer.Instance.RewardCount;
            
            rewardBox = LocalPlayer.Instance.RewardBoxes[0];
            rewardBox.Show();

            RewardBoxVisual boxRewardVisuals = rewardBox.Visuals;
            
            boxController = rewardVisualToController[boxRewardVisuals];
            boxController.gameObject.SetActive(true);
            boxController.SetPreview();
        }

        /// <summary>
        /// Clearing both references makes clicks ignored until a box is shown again.
        /// </summary>
        void HideRewardBox()
        {
            shown = false;
            
            boxController.gameObject.SetActive(false);
            boxController = null;
            rewardBox = null;
        }
    }
}
