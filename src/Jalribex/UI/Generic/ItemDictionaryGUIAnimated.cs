/*
 * Tracks one animated UI element per item ID, cloned from a hidden template with
 * InstantiateAsSibling. Adding plays the element's Show tween and hands that tween back to the
 * caller. Removal lets the element hide and destroy itself, while Clear and replacement destroy
 * elements at once.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Generic
{
    public class ItemDictionaryGUIAnimated<ItemIDType, ItemClass> : MonoBehaviour where ItemClass : Component, IItemGUIAnimated<ItemIDType>
    {
        #region Private  Fields

        [SerializeField]
        private ItemClass itemTemplate;

        private Dictionary<ItemIDType, ItemClass> items = new Dictionary<ItemIDType, ItemClass>();

        #endregion

        #region Public Properties

        protected Dictionary<ItemIDType, ItemClass> Items { get { return items; } }
        public int Count { get { return Items.Count; } }

        #endregion

        #region Public Methods

        protected virtual void Awake()
        {
            // Make sure the item template is initially hidden
            itemTemplate.gameObject.SetActive(false);
        }

        protected ItemClass AddItem(ItemIDType itemId, out Tween tween)
        {
            // Re-adding an ID destroys the old element without its hide animation before the new
            // one takes its slot.
            if (items.ContainsKey(itemId))
            {
                ItemClass old = items[itemId];
                Destroy(old.gameObject);
            }

            ItemClass item = itemTemplate.InstantiateAsSibling();
            // Show gets the ID before the object is activated, and the returned tween lets callers
            // chain on or wait for the entrance.
            tween = item.Show(itemId);

            // Make the item visible since it's created as inactive
            item.gameObject.SetActive(true);

            items[itemId] = item;

            return item;
        }

        protected ItemClass AddItem(ItemIDType itemId)
        {
            Tween tween;
            return AddItem(itemId, out tween);
        }

        public void AddRange(ICollection<ItemIDType> collection)
        {
            foreach (ItemIDType itemId in collection)
            {
                AddItem(itemId);
            }
        }

        public void Clear()
        {
            foreach (ItemClass item in items.Values)
            {
                Destroy(item.gameObject);
            }

            items.Clear();
        }

        protected void RemoveItem(ItemIDType itemId)
        {
            if (!items.ContainsKey(itemId))
                return;

            ItemClass toBeRemoved = items[itemId];

            // The dictionary entry goes away at once even though the element may still be
            // animating out, so Count drops immediately.
            toBeRemoved.HideAndDestroy();
            items.Remove(itemId);
        }

        #endregion
    }
}
