/*
 * Exposes the serialized TouchController as a service, marked for its reflective base class by the
 * ImplementsService attribute.
 */
namespace Pelsara.Jalribex.UI
{
    using Framework.Core.ServiceLocator;
    using Touch;
    using UIKit;
    using UnityEngine;
    using Windows;

    public class UIServiceReporter : ReflectiveServiceReporter
    {
        [ImplementsService(typeof(TouchController))]
        [SerializeField]
        private TouchController touchController;
    }
}
