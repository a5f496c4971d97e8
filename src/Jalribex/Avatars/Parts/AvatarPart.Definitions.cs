/*
 * Exposes the avatar part enum collections: one covering all parts, and one in each of five nested
 * classes for bodies, hairs, clothes, facial hairs and eyewear. Each property asks EnumRegistry
 * for its collection by its own string key on the first read and caches the result in a private
 * static field. A null result is not cached, so the registry is asked again on later reads until
 * it returns a collection.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Avatars.Parts
{

  public partial class AvatarPart
  {

    public static class Bodies
    {

      private static AvatarParts values;
      public static AvatarParts Values
      {
        get
        {
          // While GetEnum returns null the field stays null, so every read repeats the lookup. The
          // direct cast throws InvalidCastException, rather than yielding null, if the key maps to
          // a collection of another type.
          if (values == null)
          {
            values = (AvatarParts)EnumRegistry.GetEnum("4f21cdf89653f81499e4adfa62d918e4");
          }

          return values;
        }
      }

    }

    public static class Hairs
    {

      private static AvatarParts values;
      public static AvatarParts Values
      {
        get
        {
          // Each category keeps its own cache and key, so loading one category does not load the
          // others or the top-level Values.
          if (values == null)
          {
            values = (AvatarParts)EnumRegistry.GetEnum("44e96082e68a14b4a91e668645259e6c");
          }

          return values;
        }
      }

    }

    public static class Clothes
    {

      private static AvatarParts values;
      public static AvatarParts Values
      {
        get
        {
          if (values == null)
          {
            values = (AvatarParts)EnumRegistry.GetEnum("2ea4e88635de137469e89783646ecdb2");
          }

          return values;
        }
      }

    }

    public static class FacialHairs
    {

      private static AvatarParts values;
      public static AvatarParts Values
      {
        get
        {
          if (values == null)
          {
            values = (AvatarParts)EnumRegistry.GetEnum("7ccdd67cad91c254eace4cdec14050dc");
          }

          return values;
        }
      }

    }

    public static class EyeWears
    {

      private static AvatarParts values;
      public static AvatarParts Values
      {
        get
        {
          if (values == null)
          {
            values = (AvatarParts)EnumRegistry.GetEnum("50bb56fd41d0bc44da3c436b6d9b318b");
          }

          return values;
        }
      }

    }

    /// <summary>
    /// This top-level collection is fetched separately from the nested category collections, under
    /// a different key, and is not built from them.
    /// </summary>
    private static AvatarParts values;
    public static AvatarParts Values
    {
      get
      {
        if (values == null)
        {
          values = (AvatarParts)EnumRegistry.GetEnum("e2542987cad5dc54eaf86fd9ae1fe5fb");
        }

        return values;
      }
    }

  }

}
