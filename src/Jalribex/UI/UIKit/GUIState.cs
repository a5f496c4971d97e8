/*
 * Shows or hides a Unity GameObject depending on whether a bound item's current state equals the
 * state this component stands for. Initialize binds the item and refreshes immediately, and
 * subclasses can override the activation hooks.
 */
using System;
using UnityEngine;

namespace Pelsara.Jalribex.UI.UIKit
{
    public class GUIState<T, StateType> : MonoBehaviour where T : IGUIState<StateType> where StateType : struct, IFormattable, IConvertible, IComparable
    {
        protected T item;

        /// <summary>
        /// Unless a subclass overrides this, it returns default(StateType), so the object is shown
        /// only while the item is in the default state.
        /// </summary>
        protected virtual StateType State { get { return default(StateType); } }

        public virtual void Initialize(T targetItem)
        {
            item = targetItem;
            UpdateState();
        }

        /// <summary>
        /// Must be called again whenever the item's state changes, because nothing here watches for
        /// changes.
        /// </summary>
        public void UpdateState()
        {
            if (item.CurrentState.Equals(State))
            {
                Activate();
            }
            else
            {
                Deactivate();
            }
        }

        protected virtual void Deactivate()
        {
            gameObject.SetActive(false);
        }

        protected virtual void Activate()
        {
            gameObject.SetActive(true);
        }
    }
}
