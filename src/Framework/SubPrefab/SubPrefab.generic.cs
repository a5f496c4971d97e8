/*
 * Keeps one clone of a prefab, either a GameObject or a Component, as a child of this object.
 * Creation runs only in play mode and is skipped while a clone is held. It is triggered by Awake,
 * by reading Instance, or by OnWindowInitialized, which also passes window callbacks on to the
 * clone. Remove destroys the clone, in edit mode only.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.Framework.SubPrefab
{
    public class SubPrefab<T> : SubPrefab, IOnWindowInitialized
        where T : Object
    {
        [SerializeField]
        private T prefab;

        public T Prefab
        {
            get
            {
                return prefab;
            }
            set
            {
                prefab = value;
            }
        }

        [SerializeField]
        [Hide]
        private T instance;

        [SerializeField]
        private bool resetInstanceTransform = true;

        /// <summary>
        /// In play mode, reading this creates the clone on first use. In edit mode it returns the
        /// stored reference, which may be null.
        /// </summary>
        public T Instance
        {
            get
            {
                if (Application.isPlaying)
                {
                    this.Instantiate();
                }

                return this.instance;
            }
        }

        /// <summary>
        /// T must be GameObject or a Component type. A GameObject is returned as is; anything else
        /// is cast to Component and its GameObject is returned.
        /// </summary>
        public override GameObject InstanceGameObject
        {
            get
            {
                if (this.instance == null)
                {
                    return null;
                }

                if (this.instance is GameObject)
                {
                    GameObject instanceOrPrefabGameObject = (GameObject)(object)instance;
                    return instanceOrPrefabGameObject;
                }

                var component = (Component)(object)instance;

                return component.gameObject;
            }
        }

        public override Object PrefabObject
        {
            get
            {
                return Prefab;
            }
        }

        private void Awake()
        {
            this.Instantiate();
        }

        public sealed override void Instantiate()
        {
            if (this.instance != null)
            {
                return;
            }

            if (this.Prefab == null)
            {
                return;
            }

            if (!Application.isPlaying)
            {
                return;
            }

            // The clone is made at the world origin with identity rotation. SetParent with
            // worldPositionStays false then keeps those as local values, so the clone sits at the
            // parent's origin. The prefab's own scale survives that step, and the reset below
            // overrides it with one.
            this.instance = Instantiate(original: this.prefab, position: Vector3.zero, rotation: Quaternion.identity);

            //Set the parent and add to hierarchy
            this.InstanceGameObject.transform.SetParent(this.transform, false);

            if (this.resetInstanceTransform)
            {
                this.InstanceGameObject.transform.localPosition = Vector3.zero;
                this.InstanceGameObject.transform.localScale = Vector3.one;
                this.InstanceGameObject.transform.localRotation = Quaternion.identity;
            }

            // Runs after parenting and the reset, so overrides see the clone in its final place.
            this.OnInstantiate();
        }

        public virtual void OnInstantiate() { }

        public override void Remove()
        {
            if (this.instance == null)
            {
                return;
            }

            if (Application.isPlaying)
            {
                Debug.LogError("Cannot call Remove at runtime, only in edit-mode.", this);
                return;
            }

            // Afterwards Unity's destroyed-object null check treats instance as null, so a later
            // Instantiate builds a fresh clone.
            DestroyImmediate(this.InstanceGameObject);
        }

        void OnValidate()
        {
            // Renames only while the name still contains "GameObject". A default-named object
            // therefore takes the prefab's name once, and a hand-chosen name is kept.
            if (this.Prefab != null && gameObject.name.Contains("GameObject"))
            {
                this.gameObject.name = this.Prefab.name;
            }
        }

        public void OnWindowInitialized(Window window)
        {
            window.ReloadInterfaceImplementations();
            // Only a clone created here receives the forwarded callbacks; one already built, e.g.
            // in Awake, is skipped. Unity has not run Awake while this object is inactive.
            if (this.instance == null)
            {
                this.Instantiate();

                foreach (var initialize in this.InstanceGameObject
                         .GetComponentsInChildren<IOnWindowInitialized>())
                {
                    initialize.OnWindowInitialized(window);
                }

                // Show and then shown callbacks go out only when this object is active in the
                // hierarchy. They are sent after every child has received the init callback.
                if (this.gameObject.activeInHierarchy)
                {
                    foreach (var show in this.InstanceGameObject
                             .GetComponentsInChildren<IOnWindowShow>())
                    {
                        show.OnWindowShow();
                    }

                    foreach (var shown in this.InstanceGameObject
                             .GetComponentsInChildren<IOnWindowShown>())
                    {
                        shown.OnWindowShown();
                    }
                }
            }
        }
    }
}
