/*
 * Declares the baking location identifier type. It has a lazily loaded collection of its values
 * and one named entry, OvenProductSpawn, which is resolved from that collection by key on first
 * read and then cached.
 */
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Locations.Minigames.Baking
{

  public class BakingLocationID : LocationID
  {

    private static Pelsara.Jalribex.Locations.Minigames.Baking.BakingLocationIDs values;
    public static Pelsara.Jalribex.Locations.Minigames.Baking.BakingLocationIDs Values
    {
      get
      {
        if (values == null)
        {
          values = (Pelsara.Jalribex.Locations.Minigames.Baking.BakingLocationIDs)EnumRegistry.GetEnum("fbdde71a034ca794da016790d5a2cfb9");
        }

        return values;
      }
    }

    private static BakingLocationID ovenProductSpawn;
    public static BakingLocationID OvenProductSpawn
    {
      get
      {
        // Returns null without a lookup while Values is null. A null from GetEnumItem is not
        // cached, so the next read tries again.
        if (ovenProductSpawn == null && Values != null)
        {
          ovenProductSpawn = (BakingLocationID)Values.GetEnumItem("a03e842754e1f004f9aee2a0c92729e5");
        }

        return ovenProductSpawn;
      }
    }

  }

}
