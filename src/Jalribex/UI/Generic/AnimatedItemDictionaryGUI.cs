using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Generic
{
    /// <summary>
    /// An ItemDictionaryGUI whose entries are added shrunk to nothing and scale in when shown, one
    /// after the other, with UiKitConfiguration's scale tweens.
    /// </summary>
    public class AnimatedItemDictionaryGUI<ItemIDType, ItemClass> : ItemDictionaryGUI<ItemIDType, ItemClass> where ItemClass : Component, IItemGUI<ItemIDType>
    {
        /// <summary>
        /// New entries wait at zero scale for Show or AnimateAll.
        /// </summary>
        public override ItemClass AddItem(ItemIDType itemId)
        {
            ItemClass item = base.AddItem(itemId);
            item.transform.localScale = Vector3.zero;
            return item;
        }

        /// <summary>
        /// Adds the entries already shown at full size.
        /// </summary>
        public void PopulateInstantly(IList<ItemIDType> collection)
        {
            Populate(collection);
            foreach (ItemClass item in Items.Values)
            {
                item.transform.localScale = Vector3.one;
                item.OnShow();
            }
        }

        /// <summary>
        /// Scales the entry of this id in after delayIndex steps of the stagger; null when the id has
        /// no entry.
        /// </summary>
        public Tween Show(ItemIDType itemId, int delayIndex = 0)
        {
            ItemClass item;
            if (!Items.TryGetValue(itemId, out item))
            {
                return null;
            }

            return Show(item, delayIndex);
        }

        protected Tween Show(ItemClass item, int delayIndex)
        {
            item.gameObject.SetActive(true);
            item.OnShow();
            return UiKitConfiguration.DoScaleInTween(item.transform, delayIndex, true);
        }

        /// <summary>
        /// Scales every entry in, in the order they were added.
        /// </summary>
        public Sequence AnimateAll()
        {
            Sequence sequence = DOTween.Sequence();
            int index = 0;
            foreach (ItemClass item in Items.Values)
            {
                sequence.Insert(0f, Show(item, index));
                index++;
            }

            return sequence;
        }

        /// <summary>
        /// Shrinks every entry to nothing, with the scale-out tweens when animated, at once otherwise.
        /// </summary>
        public Sequence HideAll(bool animated)
        {
            Sequence sequence = DOTween.Sequence();
            int index = 0;
            foreach (ItemClass item in Items.Values)
            {
                if (animated)
                {
                    sequence.Insert(0f, UiKitConfiguration.DoScaleOutTween(item.transform, index));
                }
                else
                {
                    DOTween.Kill(item.transform);
                    item.transform.localScale = Vector3.zero;
                }
                index++;
            }

            return sequence;
        }
    }
}
