/*
 * Declares the boiling location identifier type. It has a lazily loaded collection of its values
 * and one named entry, StoveDishSpawn, which is resolved from that collection by key on first read
 * and then cached.
 */
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Locations.Minigames.Boiling
{

  public class BoilingLocationID : LocationID
  {

    private static Pelsara.Jalribex.Locations.Minigames.Boiling.BoilingLocationIDs values;
    public static Pelsara.Jalribex.Locations.Minigames.Boiling.BoilingLocationIDs Values
    {
      get
      {
        if (values == null)
        {
          values = (Pelsara.Jalribex.Locations.Minigames.Boiling.BoilingLocationIDs)EnumRegistry.GetEnum("f22c16d4ad3f09a44a31e7aded9e82d4");
        }

        return values;
      }
    }

    private static BoilingLocationID stoveDishSpawn;
    public static BoilingLocationID StoveDishSpawn
    {
      get
      {
        // Returns null without a lookup while Values is null. A null from GetEnumItem is not
        // cached, so the next read tries again.
        if (stoveDishSpawn == null && Values != null)
        {
          stoveDishSpawn = (BoilingLocationID)Values.GetEnumItem("aa59b27b87c338843a65757c67e9fb20");
        }

        return stoveDishSpawn;
      }
    }

  }

}
