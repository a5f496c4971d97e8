using System;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.UI.UIKit.Items.Cuisines
{
    /// <summary>
    /// A cuisine's card in the cuisine selection: its status views are all given the cuisine and
    /// the one for its state is shown (Available when unlocked, Unavailable when locked); a click
    /// hands the cuisine to the selection callback.
    /// </summary>
    public class CuisineGUI : InteractableItemGUI<Cuisine>
    {
        [SerializeField]
        private CuisineGUIStatus[] statuses = new CuisineGUIStatus[0];

        public Status CurrentStatus { get; private set; }

        public override void Initialize(Cuisine targetItem, Action<Cuisine> targetPointerClickCallback)
        {
            base.Initialize(targetItem, targetPointerClickCallback);

            CurrentStatus = targetItem.IsLocked ? Status.Unavailable : Status.Available;
            foreach (CuisineGUIStatus status in statuses)
            {
                status.Initialize(targetItem);
                if (status.Status == CurrentStatus)
                {
                    status.Activate();
                }
                else
                {
                    status.Deactivate();
                }
            }
        }
    }
}
