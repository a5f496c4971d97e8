/*
 * Names a fixed set of kitchen equipment location IDs backed by a registry enum. The static
 * accessors fetch the EquipmentIDs collection from EnumRegistry on first use, resolve each named
 * ID from it by a fixed identifier, and keep both in static fields so later reads skip the lookup.
 * Each instance also exposes its location's Equipment by casting the inherited Component and
 * caching the result.
 */
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Gameplay.Locations;

namespace Pelsara.Jalribex.Gameplay.Kitchen
{
  public class EquipmentID : LocationID
  {
    //Static field name is first letter lower case
    private static Pelsara.Jalribex.Gameplay.Kitchen.EquipmentIDs values;

    //Static fields name are first letter lower-case
    private static EquipmentID pastaMachine;
    private static EquipmentID refrigerator;
    private static EquipmentID oven;
    private static EquipmentID stove;
    private static EquipmentID blender;
    private static EquipmentID mixer;
    private static EquipmentID processor;
    private static EquipmentID whiskingBowl;
    private static EquipmentID tablet;

    /// <summary>
    /// Cache for the Equipment getter; it stays null until first read.
    /// </summary>
    private Equipment equipment;

    public static Pelsara.Jalribex.Gameplay.Kitchen.EquipmentIDs Values
    {
      get
      {
        // A null result from the registry is not cached, so the lookup is repeated on the next
        // access.
        if (values == null)
        {
          values = (Pelsara.Jalribex.Gameplay.Kitchen.EquipmentIDs)EnumRegistry.GetEnum("fbc23cdb726e78a42a6cb785b92ac1fe");
        }
        return values;
      }
    }

    public static EquipmentID PastaMachine
    {
      get
      {
        // Checking Values first makes this return null rather than throw when the collection is
        // missing, and the item is looked up again on a later call.
        if (pastaMachine == null && Values != null)
        {
          pastaMachine = (EquipmentID)Values.GetEnumItem("5ea50bb3e425d274db243eda1f54f4bd");
        }
        return pastaMachine;
      }
    }

    public static EquipmentID Refrigerator
    {
      get
      {
        if (refrigerator == null && Values != null)
        {
          refrigerator = (EquipmentID)Values.GetEnumItem("239f40d2e09946743ab50255f52c0ebf");
        }
        return refrigerator;
      }
    }

    public static EquipmentID Oven
    {
      get
      {
        if (oven == null && Values != null)
        {
          oven = (EquipmentID)Values.GetEnumItem("cb3315fccac7a504180ec5bb4b18e738");
        }
        return oven;
      }
    }

    public static EquipmentID Stove
    {
      get
      {
        if (stove == null && Values != null)
        {
          stove = (EquipmentID)Values.GetEnumItem("ac403efcdeaa66f42b3d47782947b4a1");
        }
        return stove;
      }
    }

    public static EquipmentID Blender
    {
      get
      {
        if (blender == null && Values != null)
        {
          blender = (EquipmentID)Values.GetEnumItem("6e58a272b467f474a9004b340eccc3ab");
        }
        return blender;
      }
    }

    public static EquipmentID Mixer
    {
      get
      {
        if (mixer == null && Values != null)
        {
          mixer = (EquipmentID)Values.GetEnumItem("47a026f07ea6dbe40abdd9fdc3500b40");
        }
        return mixer;
      }
    }

    public static EquipmentID Processor
    {
      get
      {
        if (processor == null && Values != null)
        {
          processor = (EquipmentID)Values.GetEnumItem("720ed3d45effcba449f51798c6da3556");
        }
        return processor;
      }
    }

    public static EquipmentID WhiskingBowl
    {
      get
      {
        if (whiskingBowl == null && Values != null)
        {
          whiskingBowl = (EquipmentID)Values.GetEnumItem("085bda578c164994bbee650d77ef4000");
        }
        return whiskingBowl;
      }
    }

    public static EquipmentID Tablet
    {
      get
      {
        if (tablet == null && Values != null)
        {
          tablet = (EquipmentID)Values.GetEnumItem("8495b083ebaaa7c41838aa81d81ee424");
        }
        return tablet;
      }
    }

    public Equipment Equipment
    {
      get
      {
        // A null Component leaves the cache null and is checked again on the next read; a
        // Component of any other type makes the cast throw.
        if (equipment == null)
        {
          equipment = (Equipment)Component;
        }
        return equipment;
      }
    }
  }
}
