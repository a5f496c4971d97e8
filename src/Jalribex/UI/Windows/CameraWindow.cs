/*
 * A window that, when it has a camera location set, moves the camera there while being shown and
 * again whenever it gains focus. Showing waits for the move: the base show and its callback run
 * only from the move's completion callback. Focusing runs the base first and then moves without
 * waiting. With no location set, both act like a plain window.
 */
namespace Pelsara.Jalribex.UI.Windows
{
    using System;
    using Camera;
    using Framework.Core.ServiceLocator;
    using Framework.Enums;
    using Framework.UserInterface;
    using Gameplay.Locations.Camera;
    using UnityEngine;

    public class CameraWindow : Window
    {
        [SerializeField]
        [EnumEditorOptions(EnumDrawType.MultiDropDown)]
        protected CameraID cameraLocationID;

        private ServiceReference<CameraController> cameraController;

        public CameraID CameraLocationID
        {
            get { return cameraLocationID; }
        }

        protected override void ShowSelf(Action callback)
        {
            if (cameraLocationID == null)
            {
                base.ShowSelf(callback);
                return;
            }

            cameraController.Reference.MoveToCameraID(cameraLocationID, () => { base.ShowSelf(callback); });
        }

        protected override void FocusSelf()
        {
            base.FocusSelf();

            if (cameraLocationID == null)
            {
                return;
            }

            cameraController.Reference.MoveToCameraID(cameraLocationID);
        }
    }
}
