/*
 * Reporter configured in the inspector: it registers the chosen component under the chosen
 * LocationID, or its own transform when no component is set.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Locations
{
  public class LocationReporter : LocationReporter<Component>
  {
    [Tooltip("If none selected reports transform")]
    [SerializeField]
    Component component;

    [SerializeField]
    LocationID locationID;

    protected override Component Component
    {
      get
      {
        if (component == null)
        {
          return this.transform;
        }

        return component;
      }
    }

    public override LocationID LocationID
    {
      get
      {
        return locationID;
      }
    }
  }
}
