/*
 * Keeps a UI element pinned over a world-space environment button and forwards clicks to
 * OnButtonClick for subclasses. Initialize binds it to a button and subscribes to that button's
 * click event. Each LateUpdate projects the button's indicator through the main camera into the
 * parent RectTransform, using the UI camera. Clicks arrive either from the world button, while
 * this object is active, or from a pointer click on the UI element itself. OnDespawn undoes the
 * binding when the object returns to the pool.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.UI.Environment;
using Pelsara.Jalribex.UI.Windows;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Navigation
{
    public class EnvironmentButtonGUI : MonoBehaviour, IPointerClickHandler, IOnDespawn
    {
        private readonly ServiceReference<IWindowService> windowService =
            new ServiceReference<IWindowService>();

        private RectTransform parentRectTransform;
        private EnvironmentButtonID environmentButtonId;

        public EnvironmentButtonID EnvironmentButtonID
        {
            get { return environmentButtonId; }
        }

        private void Awake()
        {
            // The parent is expected to be a RectTransform; the cast gives null otherwise.
            parentRectTransform = transform.parent as RectTransform;
        }

        public void Initialize(EnvironmentButtonID environmentButtonId)
        {
            // Unsubscribing from the previous button keeps a reused instance from reacting to old
            // buttons or handling a click twice.
            if (this.environmentButtonId != null)
            {
                this.environmentButtonId.Button.OnClickedEvent -= OnEnvironmentButtonClick;
            }

            this.environmentButtonId = environmentButtonId;
            this.environmentButtonId.Button.OnClickedEvent += OnEnvironmentButtonClick;
        }

        /// <summary>
        /// LateUpdate runs after every Update, so the label follows button or camera movement made
        /// in this frame.
        /// </summary>
        protected virtual void LateUpdate()
        {
            if (environmentButtonId == null)
            {
                return;
            }

            Vector3 screenPoint = UnityEngine.Camera.main.WorldToScreenPoint(environmentButtonId.Button.IndicatorPosition.position);
            Vector2 position;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, new Vector2(screenPoint.x, screenPoint.y), windowService.Reference.UICamera, out position);
            transform.localPosition = position;
        }

        protected virtual void OnButtonClick()
        {
        }

        private void OnEnvironmentButtonClick()
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            OnButtonClick();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (EnvironmentOnClickHandler.IsClick(eventData))
            {
                OnButtonClick();
            }
        }

        public virtual void OnDespawn()
        {
            if (environmentButtonId != null)
            {
                environmentButtonId.Button.OnClickedEvent -= OnEnvironmentButtonClick;
                environmentButtonId = null;
            }
        }
    }
}
