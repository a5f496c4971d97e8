/*
 * Non-generic base that lets callers read any reporter's LocationID and reported component the
 * same way.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Locations
{
  public abstract class LocationReporterBase : MonoBehaviour
  {
    public abstract LocationID LocationID { get; }
    public abstract Component GetComponent();
  }
}
