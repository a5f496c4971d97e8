/*
 * Entries are kept by id, and each id has at most one entry. The template only serves as the
 * source for copies and is hidden at window initialization and on Clear. Entries go back to the
 * pool when removed or cleared.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.UserInterface;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Generic
{
    /// <summary>
    /// Holds one pooled, clickable entry per item, spawned from the template under the template's
    /// parent; a click on an entry hands its item to the callback given to Populate.
    /// </summary>
    public class InteractableItemDictionaryGUI<ItemIDType, ItemClass> : MonoBehaviour, IOnWindowInitialized where ItemClass : InteractableItemGUI<ItemIDType>
    {
        [SerializeField]
        protected ItemClass itemTemplate;

        private Dictionary<ItemIDType, ItemClass> items = new Dictionary<ItemIDType, ItemClass>();

        public Dictionary<ItemIDType, ItemClass> Items { get { return items; } }

        public int Count { get { return items.Count; } }

        public virtual ItemClass AddItem(ItemIDType itemId, Action<ItemIDType> pointerClickCallback)
        {
            // Adding an id that already has an entry despawns the old one first. A list given to
            // Populate with a repeated id therefore ends with only the last copy.
            RemoveItem(itemId);

            ItemClass item = SimplePool.Spawn(itemTemplate.gameObject).GetComponent<ItemClass>();
            // Passing false keeps the spawned object's local position, rotation and scale under
            // the new parent instead of its world ones.
            item.transform.SetParent(itemTemplate.transform.parent, false);
            item.Initialize(itemId, pointerClickCallback);
            // The template is kept inactive, so each entry is switched on here after Initialize.
            item.gameObject.SetActive(true);
            items[itemId] = item;
            return item;
        }

        public bool RemoveItem(ItemIDType itemId)
        {
            ItemClass item;
            // An id with no entry returns false and changes nothing.
            if (!items.TryGetValue(itemId, out item))
            {
                return false;
            }

            SimplePool.Despawn(item.gameObject);
            items.Remove(itemId);
            return true;
        }

        public virtual void Populate(IList<ItemIDType> collection, Action<ItemIDType> pointerClickCallback)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                AddItem(collection[i], pointerClickCallback);
            }
        }

        public virtual void Clear()
        {
            // Only the entries are despawned; the template stays in place but hidden.
            itemTemplate.gameObject.SetActive(false);
            foreach (ItemClass item in items.Values)
            {
                SimplePool.Despawn(item.gameObject);
            }

            items.Clear();
        }

        public virtual void OnWindowInitialized(Window window)
        {
            itemTemplate.gameObject.SetActive(false);
        }
    }
}
