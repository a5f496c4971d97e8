/*
 * Connects the window event listener components on this GameObject to one window from the window
 * service. Awake gathers the listeners and waits for the service; once it is ready, the window is
 * looked up by the serialized id and each listener registers with it. OnDestroy unregisters them.
 */
namespace Pelsara.Framework.UserInterface
{
    using Pelsara.Framework.Core.ServiceLocator;
    using UnityEngine;

    [RequireComponent(typeof(IWindowEventListener))]
    public class WidgetLinker : MonoBehaviour
    {
        [SerializeField]
        private WindowID windowId;

        private ServiceReference<IWindowService> windowService;

        private IWindowEventListener[] eventListeners;

        /// <summary>
        /// Stays null until Initialize finds a window, so OnDestroy can tell whether anything was
        /// registered.
        /// </summary>
        private IWindow window;

        private void Awake()
        {
            this.eventListeners = this.GetComponents<IWindowEventListener>();

            // Registration is deferred to this callback, which is meant to run once the service
            // reaches the Ready state, not during Awake.
            this.windowService.WaitForInstance(this.Initialize, ServiceInstanceState.Ready);
        }

        private void Initialize(IWindowService instance)
        {
            this.window = instance.GetWindow(this.windowId);

            // An id with no matching window leaves every listener unregistered.
            if (this.window != null)
            {
                this.RegisterListeners();
            }
        }

        private void OnDestroy()
        {
            if (this.window != null)
            {
                this.UnregisterListeners();
            }
        }

        private void RegisterListeners()
        {
            for (int i = 0; i < this.eventListeners.Length; i++)
            {
                this.eventListeners[i].RegisterEvents(this.window);
            }
        }

        private void UnregisterListeners()
        {
            for (int i = 0; i < this.eventListeners.Length; i++)
            {
                this.eventListeners[i].UnregisterEvents(this.window);
            }
        }
    }
}
