/*
 * Defines the floater text kinds as a registry-backed enum item with no data of its own. The
 * static accessors fetch the FloaterTypes collection from EnumRegistry on first use and resolve
 * each named kind from it by a fixed identifier, caching both in static fields.
 */
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.UI.Floaters
{
  public class FloaterType : EnumItem
  {
    //private static field name is first letter lowercase
    private static FloaterTypes values;

    //private static fields name is first letter lowercase
    private static FloaterType basicText;
    private static FloaterType goodText;
    private static FloaterType greatText;
    private static FloaterType perfectText;

    public static FloaterTypes Values
    {
      get
      {
        // If the registry returns null, nothing is cached and the lookup runs again on the next
        // access.
        if (values == null)
        {
          values = (FloaterTypes)EnumRegistry.GetEnum("3ad82da32097d7b45b8bff0381afc315");
        }
        return values;
      }
    }

    public static FloaterType BasicText
    {
      get
      {
        // The Values check makes this return null instead of throwing while the collection is
        // missing, and the lookup is retried later.
        if (basicText == null && Values != null)
        {
          basicText = (FloaterType)Values.GetEnumItem("f5e1ce16ab1b63d438af49628fac3ac5");
        }
        return basicText;
      }
    }

    public static FloaterType GoodText
    {
      get
      {
        if (goodText == null && Values != null)
        {
          goodText = (FloaterType)Values.GetEnumItem("2d2a88cd7e27f604abfa4e63beb2afeb");
        }
        return goodText;
      }
    }

    public static FloaterType GreatText
    {
      get
      {
        if (greatText == null && Values != null)
        {
          greatText = (FloaterType)Values.GetEnumItem("bb345ad54a2afc743b6441a1c153d6ad");
        }
        return greatText;
      }
    }

    public static FloaterType PerfectText
    {
      get
      {
        // Like the other kinds here, once resolved this is returned from its static cache without
        // another registry call.
        if (perfectText == null && Values != null)
        {
          perfectText = (FloaterType)Values.GetEnumItem("9fb24eda8ce966844b338efed461089a");
        }
        return perfectText;
      }
    }
  }
}
