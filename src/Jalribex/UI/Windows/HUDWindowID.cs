/*
 * Window identifier type whose windows open on the HUD layer by default.
 */
namespace Pelsara.Jalribex.UI.Windows
{
    using Framework.UserInterface;
    using UnityEngine;

    public class HUDWindowID : WindowID
    {
        public override WindowLayer DefaultWindowLayer
        {
            get { return WindowLayer.HUD; }
        }
    }
}
