/*
 * Shows or hides its GameObject according to whether the assigned quest's current state equals the
 * state this component stands for, with subclasses choosing that state and the show/hide
 * behaviour.
 */
using UnityEngine;
using Pelsara.Jalribex.Gameplay.Quests;

namespace Pelsara.Jalribex.UI.UIKit.Quests {
    public class QuestGUIState : MonoBehaviour {
        protected Quest quest;

        protected virtual Quest.Slot State {
            // The base component matches only quests whose state is None.
            get { return Quest.Slot.None; }
        }

        public virtual void Initialize (Quest targetItem) {
            quest = targetItem;
            UpdateState();
        }

        /// <summary>
        /// Requires Initialize first, because quest stays null until then.
        /// </summary>
        public void UpdateState() {
            if (quest.CurrentState == State) Activate();
            else Deactivate();
        }

        protected virtual void Deactivate() {
            gameObject.SetActive(false);
        }

        protected virtual void Activate() {
            gameObject.SetActive(true);
        }
    }
}
