/*
 * Sub-prefab wrapper giving typed access to a PackageGUI instance.
 */
using Pelsara.Framework.SubPrefab;

namespace Pelsara.Jalribex.UI.Shop
{
    public class PackageGUISubPrefab : SubPrefab<PackageGUI>
    {
    }
}
