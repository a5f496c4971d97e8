/*
 * Item list of objective entries that gives every entry it creates the same selection callback.
 */
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.Gameplay.Objectives;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Pelsara.Jalribex.UI.UIKit.Objectives
{
    public class ObjectiveGUIs : AnimatedItemDictionaryGUI<Objective, ObjectiveGUI>
    {
        private Action<Objective> onDishSelectedCallback;
        
        public void Populate(IList<Objective> collection, Action<Objective> targetOnSelectCallback)
        {
            // The callback is stored before populating, because AddItem reads it for each entry it
            // creates.
            onDishSelectedCallback = targetOnSelectCallback;
            Populate(collection);
        }

        public override ObjectiveGUI AddItem(Objective itemId)
        {
            var gui = base.AddItem(itemId);
            // Entries added outside this Populate overload get whatever callback was stored last,
            // which may be null.
            gui.SetClickCallback(onDishSelectedCallback);
            return gui;
        }
    }
}
