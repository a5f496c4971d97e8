/*
 * Maps each LocationID to the Component reported for it. ReportLocation fills the dictionary;
 * GetComponentLocation and the typed GetLocation helpers read it. IsServiceReady is always true,
 * so waiters are served immediately.
 */
using Pelsara.Framework.Core.ServiceLocator;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Locations
{
  public class LocatorService : IAsyncService
  {
    private Dictionary<LocationID, Component> registry = new Dictionary<LocationID, Component>();

    public bool IsServiceReady
    {
      get
      {
        return true;
      }
    }

    public void ReportLocation(LocationID locationID, Component component)
    {
      if (locationID == null)
      {
        Debug.LogError("LocationID is null", component);
        return;
      }

      // Duplicates of a live component are logged and dropped, keeping the first component.
      if (registry.ContainsKey(locationID) && registry[locationID] != null)
      {
        Debug.LogErrorFormat(component, "Location '{0}' is already registered", locationID.FullName);
        return;
      }

      // Also overwrites a slot whose stored component compares equal to null, such as a destroyed
      // one.
      registry[locationID] = component;
    }

    public Component GetComponentLocation(LocationID locationID)
    {
      // An unknown ID logs an error and returns null rather than throwing.
      if (!registry.ContainsKey(locationID))
      {
        Debug.LogErrorFormat(locationID, "'{0} is not registered'", locationID.FullName);

        return null;
      }

      return registry[locationID];
    }

    public Transform GetLocation(LocationID locationID)
    {
      return GetLocation<Transform>(locationID);
    }

    public T GetLocation<T>(LocationID locationID) where T : Component
    {
      var result = GetComponentLocation(locationID);

      // This is a direct cast: a registered component of another type throws InvalidCastException,
      // and null passes through as null.
      return (T)result;
    }
  }
}
