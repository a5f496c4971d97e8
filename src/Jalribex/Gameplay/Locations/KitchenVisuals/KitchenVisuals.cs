/*
 * A typed Enum<KitchenVisual> ScriptableObject asset that can be created from the
 * LocationIDs/KitchenVisuals editor menu.
 */
using Pelsara.Jalribex.Gameplay.Locations;
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals
{
    [CreateAssetMenu(fileName = "KitchenVisuals", menuName = "LocationIDs/KitchenVisuals", order = 0)]
    public class KitchenVisuals : Enum<KitchenVisual>
    {

    }

}
