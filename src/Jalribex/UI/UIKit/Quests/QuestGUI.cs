/*
 * Entry for one quest that forwards Initialize and UpdateStates to each of its state components,
 * all of which get the same quest. It also toggles a selection highlight.
 */
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.Gameplay.Quests;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Quests
{
    public class QuestGUI : MonoBehaviour, IItemGUI<Quest>
    {
        [SerializeField]
        private QuestGUIState[] guiStates;

        [SerializeField]
        private Image selected;

        protected Color selectedColor;

        public void Initialize(Quest targetItem)
        {
            foreach (var guiState in guiStates)
            {
                guiState.Initialize(targetItem);
            }
        }

        /// <summary>
        /// Only shows or hides the highlight object. Its colour is not changed here.
        /// </summary>
        public void Select(bool active)
        {
            selected.gameObject.SetActive(active);
        }

        /// <summary>
        /// Empty implementation of the item interface's show hook.
        /// </summary>
        public void OnShow()
        {
        }
        
        public void UpdateStates()
        {
            foreach (var guiState in guiStates)
            {
                guiState.UpdateState();
            }
        }
    }
}
