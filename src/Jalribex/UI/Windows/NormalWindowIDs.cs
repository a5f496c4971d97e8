/*
 * Asset listing NormalWindowID values; its create-menu path reads KitchenSectionWindowIDs.
 */
namespace Pelsara.Jalribex.UI.Windows
{
    using Framework.Enums;
    using UnityEngine;

    [CreateAssetMenu(menuName = "GUI/KitchenSectionWindowIDs")]
    public class NormalWindowIDs : Enum<NormalWindowID>
    {
    }
}
