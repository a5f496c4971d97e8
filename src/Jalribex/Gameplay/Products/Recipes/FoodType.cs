/*
 * Defines the food type categories as a registry-backed enum. The static accessors fetch the
 * FoodTypes collection from EnumRegistry once, resolve each named type from it by a fixed
 * identifier, and cache the result, returning null while the collection is unavailable. Each item
 * carries an inspector-set icon and availability flag, and both are exposed read-only.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{
  public class FoodType : EnumItem
  {
    //private static field name is first letter lowercase
    private static FoodTypes values;

    //private static fields name is first letter lowercase
    private static FoodType drink;
    private static FoodType appetizer;
    private static FoodType mainCourse;
    private static FoodType dessert;

    [SerializeField]
    private Texture icon;

    /// <summary>
    /// Set in the inspector and only read back through Available; nothing in this class changes it.
    /// </summary>
    [SerializeField]
    private bool available;

    public static FoodTypes Values
    {
      get
      {
        // A null result is not stored, so a missing collection is requested again on each access.
        if (values == null)
        {
          values = (FoodTypes)EnumRegistry.GetEnum("da7873d553c644610bf13d62a5064172");
        }
        return values;
      }
    }

    public static FoodType Drink
    {
      get
      {
        // The Values check lets this return null instead of throwing; once resolved, the type is
        // served from the cache.
        if (drink == null && Values != null)
        {
          drink = (FoodType)Values.GetEnumItem("8045e8ad7e3ec4630952ad2d5e92f159");
        }
        return drink;
      }
    }

    public static FoodType Appetizer
    {
      get
      {
        if (appetizer == null && Values != null)
        {
          appetizer = (FoodType)Values.GetEnumItem("32bfbaf63b816475089c1e32d6ac8054");
        }
        return appetizer;
      }
    }

    public static FoodType MainCourse
    {
      get
      {
        if (mainCourse == null && Values != null)
        {
          mainCourse = (FoodType)Values.GetEnumItem("ccf97dd9edad9467bb2dc741819b92ea");
        }
        return mainCourse;
      }
    }

    public static FoodType Dessert
    {
      get
      {
        if (dessert == null && Values != null)
        {
          dessert = (FoodType)Values.GetEnumItem("53ddb02542b7f49bebd173b98c6488a3");
        }
        return dessert;
      }
    }

    public Texture Icon
    {
      get { return icon; }
    }

    public bool Available
    {
      get { return available; }
    }
  }
}
