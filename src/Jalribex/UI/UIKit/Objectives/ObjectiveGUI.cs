/*
 * One clickable entry for an objective. Initialize stores the objective, shows the cuisine icon
 * only for cuisine quests, and sets the state markers. OnShow loads the objective's texture on
 * demand and assigns it to the image. A pointer click forwards the objective to the callback given
 * through SetClickCallback.
 */
using System;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.Gameplay.Objectives;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.UIKit.Objectives
{
    public class ObjectiveGUI : MonoBehaviour, IItemGUI<Objective>, IPointerClickHandler
    {
        [SerializeField]
        private Image cuisineIcon;

        [SerializeField]
        private GameObject ready;

        [SerializeField]
        private GameObject inProgress;

        [SerializeField]
        private RawImage image;

        private Objective objective;

        private Gameplay.Quests.Quest quest;

        private Action<Objective> onObjectiveCallback;

        public void Initialize(Objective targetItem)
        {
            objective = targetItem;

            // The cast happens only when Type is CuisineQuest, which the code treats as meaning
            // the object is a QuestCuisineObjective.
            if (objective.Type == ObjectiveType.CuisineQuest)
            {
                cuisineIcon.gameObject.SetActive(true);

                cuisineIcon.sprite = (objective as QuestCuisineObjective).Cuisine.CuisineIcon;
            }
            else
            {
                cuisineIcon.gameObject.SetActive(false);
            }

            UpdateState();
        }
        
        public void SetClickCallback(Action<Objective> targetOnObjectiveCallback)
        {
            onObjectiveCallback = targetOnObjectiveCallback;
        }
        
        public void UpdateState()
        {
            // InProgress and Ready each drive their own marker. Any other state hides both.
            inProgress.SetActive(objective.State == ObjectiveState.InProgress);
            ready.SetActive(objective.State == ObjectiveState.Ready);
        }

        public void OnShow()
        {
            // Calling OnShow before Initialize does nothing. The texture is loaded only the first
            // time it is needed.
            if (objective != null)
            {
                if (!objective.QuestGUITexture.IsLoaded)
                {
                    objective.QuestGUITexture.Load();
                }

                image.texture = objective.QuestGUITexture.Texture;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Without a callback, a click is ignored.
            if (onObjectiveCallback != null)
            {
                onObjectiveCallback(objective);
            }
        }
    }
}
