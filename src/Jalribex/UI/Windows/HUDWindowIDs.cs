/*
 * Asset listing HUDWindowID values, created from the GUI/HUDWindowIDs menu.
 */
namespace Pelsara.Jalribex.UI.Windows
{
    using Framework.Enums;
    using UnityEngine;

    [CreateAssetMenu(menuName = "GUI/HUDWindowIDs")]
    public class HUDWindowIDs : Enum<HUDWindowID>
    {
    }
}
