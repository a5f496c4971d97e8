/*
 * Keeps one spawned UI element per item ID, cloned through SimplePool from a serialized template
 * and placed under the template's parent. AddItem, Populate, RemoveItem and Clear keep the
 * dictionary and the spawned objects in step. The template itself is only hidden and is never put
 * in the dictionary.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Pooling;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Generic
{
    public class ItemDictionaryGUI<ItemIDType, IItemGUI> : MonoBehaviour, IOnWindowInitialized where IItemGUI : Component, IItemGUI<ItemIDType>
    {
        #region Private  Fields

        [SerializeField]
        protected IItemGUI itemTemplate;

        private Dictionary<ItemIDType, IItemGUI> items = new Dictionary<ItemIDType, IItemGUI>();

        #endregion

        #region Public Properties

        public Dictionary<ItemIDType, IItemGUI> Items { get { return items; } }
        public int Count { get { return Items.Count; } }

        #endregion

        #region Public Methods

        public virtual IItemGUI AddItem(ItemIDType itemId)
        {
            // A repeated ID despawns the previous element first, so the dictionary never holds two
            // elements for one key.
            if (items.ContainsKey(itemId))
            {
                IItemGUI old = items[itemId];
                SimplePool.Despawn(old.gameObject);
            }

            IItemGUI item = SimplePool.Spawn(itemTemplate.gameObject).GetComponent<IItemGUI>();
            // Passing false keeps the clone's local layout values instead of preserving its world
            // position under the new parent.
            item.transform.SetParent(itemTemplate.transform.parent, false);
            item.Initialize(itemId);
            item.gameObject.SetActive(true);

            items[itemId] = item;

            return item;
        }

        protected bool RemoveItem(ItemIDType itemId)
        {
            if (!items.ContainsKey(itemId))
                return false;

            IItemGUI item = items[itemId];
            SimplePool.Despawn(item.gameObject);

            items.Remove(itemId);

            return true;
        }

        public virtual void Populate(IList<ItemIDType> collection)
        {
            // Existing entries are not cleared first, and an ID that appears twice in the list
            // ends with only its last element.
            for (int i = 0; i < collection.Count; ++i)
            {
                ItemIDType itemId = collection[i];
                AddItem(itemId);
            }
        }

        public virtual void Clear()
        {
            // Hiding the template here, as OnWindowInitialized also does, keeps it from showing as
            // a stray entry.
            DisableTemplate();

            foreach (IItemGUI item in items.Values)
            {
                SimplePool.Despawn(item.gameObject);
            }

            items.Clear();
        }

        private void DisableTemplate()
        {
            itemTemplate.gameObject.SetActive(false);
        }

        public virtual void OnWindowInitialized(Window window)
        {
            DisableTemplate();
        }

        #endregion
    }
}
