/*
 * A full-area touch layer that reports drags through OnDragEvent and passes clicks on to what lies
 * beneath it. A click temporarily removes the layer's image from raycasting, finds the topmost UI
 * object under the pointer, and calls each click handler on that object and its parents.
 * SetInputRestriction can limit which of those handlers receive the click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using Pelsara.Jalribex.UI.Environment;
using Pelsara.Jalribex.Tutorial.Highlight;

namespace Pelsara.Jalribex.UI.Touch
{
    public class DragController : MonoBehaviour, IDragHandler, IPointerClickHandler
    {
        private Image image;
        /// <summary>
        /// Null means no restriction; an empty array lets no handler through.
        /// </summary>
        private IPointerClickHandler[] restrictClicksTo;
        /// <summary>
        /// Reused lists, cleared after each click, so no new lists are allocated per click.
        /// </summary>
        private List<RaycastResult> raycastResultCache = new List<RaycastResult>();
        private List<IPointerClickHandler> clickHandlerCache = new List<IPointerClickHandler>();

        public event OnDragDelegate OnDragEvent;

        [SerializeField]
        private bool passThroughPointerClick = true;

        private void Awake()
        {
            image = GetComponent<Image>();
            if (image == null)
            {
                // Adds a fully transparent image when none exists, so the layer can still receive
                // raycasts without being visible.
                image = gameObject.AddComponent<Image>();
                image.color = new Color(0, 0, 0, 0);
            }
        }

        private void DispatchOnDragEvent(PointerEventData eventData)
        {
            if (OnDragEvent != null)
            {
                OnDragEvent(eventData);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Drags are dropped while the highlight system is open.
            if (HighlightSystem.IsOpen)
                return;

            DispatchOnDragEvent(eventData);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (image == null || !passThroughPointerClick)
                return;

            if (!EnvironmentOnClickHandler.IsClick(eventData))
                return;

            // Turns off this layer's own raycast target so the raycast finds what lies beneath it,
            // then turns it back on right after.
            image.raycastTarget = false;
            raycastResultCache.Clear();

            EventSystem.current.RaycastAll(eventData, raycastResultCache);
            image.raycastTarget = true;

            if (raycastResultCache.Count > 0)
            {
                // Only the first, topmost result is used; the search includes that object itself
                // and its active parents.
                raycastResultCache[0].gameObject.GetComponentsInParent<IPointerClickHandler>(false, clickHandlerCache);
                for (int i = 0; i < clickHandlerCache.Count; ++i)
                {
                    if (restrictClicksTo != null && !CheckIfIsAllowed(clickHandlerCache[i]))
                        continue;

                    clickHandlerCache[i].OnPointerClick(eventData);
                }
            }
            raycastResultCache.Clear();
            clickHandlerCache.Clear();
        }

        private bool CheckIfIsAllowed(IPointerClickHandler targetClickHandler)
        {
            for (int i = 0; i < restrictClicksTo.Length; ++i)
            {
                var clickHandler = restrictClicksTo[i];
                if (Equals(clickHandler, targetClickHandler))
                {
                    return true;
                }
            }
            return false;
        }

        public void SetInputRestriction(params IPointerClickHandler[] clickHandlers)
        {
            restrictClicksTo = clickHandlers;
        }
    }
}
