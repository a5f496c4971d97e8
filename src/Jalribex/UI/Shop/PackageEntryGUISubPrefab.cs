/*
 * Sub-prefab wrapper giving typed access to a PackageEntryGUI instance.
 */
using Pelsara.Framework.SubPrefab;

namespace Pelsara.Jalribex.UI.Shop
{
    public class PackageEntryGUISubPrefab : SubPrefab<PackageEntryGUI>
    {
    }
}
