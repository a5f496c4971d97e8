/*
 * On Awake, waits until the LocatorService instance is ready and then registers Component under
 * LocationID. When LocationID is null it logs a warning and registers nothing.
 */
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Locations
{
  public abstract class LocationReporter<ComponentType> : LocationReporterBase where ComponentType : Component
  {
    private ServiceReference<LocatorService> locatorService = new ServiceReference<LocatorService>();

    protected abstract ComponentType Component { get; }

    protected virtual void Awake()
    {
      locatorService.WaitForInstance(Initialize, ServiceInstanceState.Ready);
    }

    private void Initialize(LocatorService instance)
    {
      if (LocationID == null)
      {
        Debug.LogWarning("LocationID is null", gameObject);
        return;
      }

      Component component = Component;

      if (component == null)
      {
        // Falling back to the transform avoids storing null, which the service treats as a free
        // slot.
        component = this.transform;
      }

      instance.ReportLocation(LocationID, component);
    }

    public override Component GetComponent()
    {
      return Component;
    }
  }
}
