/*
 * Gives named, cached access to buyable utensil entries. Values loads the whole collection from
 * EnumRegistry by key on first read. Each named getter then pulls its entry from that collection
 * with GetEnumItem and keeps it in its own static field. Because getters read Values first,
 * reading any entry also loads the collection, and while the collection is unavailable they return
 * null instead of throwing.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Utensils
{

  public partial class BuyableUtensil
  {

    /// <summary>
    /// Stays null until EnumRegistry returns a collection, so a failed load is retried on every
    /// read rather than remembered.
    /// </summary>
    private static Pelsara.Jalribex.Gameplay.Utensils.BuyableUtensils values;
    public static Pelsara.Jalribex.Gameplay.Utensils.BuyableUtensils Values
    {
      get
      {
        if (values == null)
        {
          values = (Pelsara.Jalribex.Gameplay.Utensils.BuyableUtensils)EnumRegistry.GetEnum("1fd7a4af0cfea4241b502ba916c521df");
        }

        return values;
      }
    }

    private static BuyableUtensil soupPot1;
    public static BuyableUtensil SoupPot1
    {
      get
      {
        // Checking Values both loads the collection on demand and keeps GetEnumItem from being
        // called on null. If the key yields no item, null is returned and the lookup runs again on
        // the next read.
        if (soupPot1 == null && Values != null)
        {
          // A direct cast, so an item of another type stored under this key throws
          // InvalidCastException instead of returning null.
          soupPot1 = (BuyableUtensil)Values.GetEnumItem("915e6d6fe33bdf64295e31eaa0709e6c");
        }

        return soupPot1;
      }
    }

    private static BuyableUtensil soupPot2;
    public static BuyableUtensil SoupPot2
    {
      get
      {
        if (soupPot2 == null && Values != null)
        {
          soupPot2 = (BuyableUtensil)Values.GetEnumItem("a8d66887f941d0745a0b0f0ecdee5a93");
        }

        return soupPot2;
      }
    }

    private static BuyableUtensil soupPot3;
    public static BuyableUtensil SoupPot3
    {
      get
      {
        // Numbered variants such as SoupPot1 to SoupPot3 are separate entries, each with its own
        // key and cache, so resolving one does not resolve the others.
        if (soupPot3 == null && Values != null)
        {
          soupPot3 = (BuyableUtensil)Values.GetEnumItem("ba403e1cf49a829478c2ece44502c9e1");
        }

        return soupPot3;
      }
    }

    private static BuyableUtensil whisk1;
    public static BuyableUtensil Whisk1
    {
      get
      {
        if (whisk1 == null && Values != null)
        {
          whisk1 = (BuyableUtensil)Values.GetEnumItem("d464d31190b4e994cb69eca17b6942af");
        }

        return whisk1;
      }
    }

    private static BuyableUtensil whisk2;
    public static BuyableUtensil Whisk2
    {
      get
      {
        if (whisk2 == null && Values != null)
        {
          whisk2 = (BuyableUtensil)Values.GetEnumItem("dabdc010c5c6a284eb840639aae97d8f");
        }

        return whisk2;
      }
    }

    /// <summary>
    /// Like every getter here, reading Grater1 before anything else also performs the Values load
    /// as a side step.
    /// </summary>
    private static BuyableUtensil grater1;
    public static BuyableUtensil Grater1
    {
      get
      {
        if (grater1 == null && Values != null)
        {
          grater1 = (BuyableUtensil)Values.GetEnumItem("0e88d7a0661cce94a8db895a02a2cd2f");
        }

        return grater1;
      }
    }

    private static BuyableUtensil grater2;
    public static BuyableUtensil Grater2
    {
      get
      {
        if (grater2 == null && Values != null)
        {
          grater2 = (BuyableUtensil)Values.GetEnumItem("c28b21db195534546b4b69daed77a244");
        }

        return grater2;
      }
    }

    private static BuyableUtensil chefsKnife1;
    public static BuyableUtensil ChefsKnife1
    {
      get
      {
        if (chefsKnife1 == null && Values != null)
        {
          chefsKnife1 = (BuyableUtensil)Values.GetEnumItem("8fd5ada8ebc224246b1a786ed1cfc418");
        }

        return chefsKnife1;
      }
    }

    private static BuyableUtensil chefsKnife2;
    public static BuyableUtensil ChefsKnife2
    {
      get
      {
        if (chefsKnife2 == null && Values != null)
        {
          chefsKnife2 = (BuyableUtensil)Values.GetEnumItem("4a0e15d4f654c674991d2e9be4601508");
        }

        return chefsKnife2;
      }
    }

    private static BuyableUtensil rollingPin1;
    public static BuyableUtensil RollingPin1
    {
      get
      {
        if (rollingPin1 == null && Values != null)
        {
          rollingPin1 = (BuyableUtensil)Values.GetEnumItem("f747f9f82772ac141bfff04b3e57811d");
        }

        return rollingPin1;
      }
    }

    private static BuyableUtensil pastaMachine1;
    public static BuyableUtensil PastaMachine1
    {
      get
      {
        if (pastaMachine1 == null && Values != null)
        {
          pastaMachine1 = (BuyableUtensil)Values.GetEnumItem("25fe23f937627e04a8879af3bd227ae1");
        }

        return pastaMachine1;
      }
    }

    /// <summary>
    /// The static caches are never cleared here, so once an entry is found it is reused for the
    /// rest of the application domain.
    /// </summary>
    private static BuyableUtensil fryingPan1;
    public static BuyableUtensil FryingPan1
    {
      get
      {
        if (fryingPan1 == null && Values != null)
        {
          fryingPan1 = (BuyableUtensil)Values.GetEnumItem("3c9d1ccf87fe9064a82954d6c7728a5b");
        }

        return fryingPan1;
      }
    }

    private static BuyableUtensil paringKnife1;
    public static BuyableUtensil ParingKnife1
    {
      get
      {
        if (paringKnife1 == null && Values != null)
        {
          paringKnife1 = (BuyableUtensil)Values.GetEnumItem("5d85b7298ce15694c888f54f3a8dc792");
        }

        return paringKnife1;
      }
    }

    private static BuyableUtensil colander1;
    public static BuyableUtensil Colander1
    {
      get
      {
        if (colander1 == null && Values != null)
        {
          colander1 = (BuyableUtensil)Values.GetEnumItem("9d2ce8c18ae5a62489a37d882e11c824");
        }

        return colander1;
      }
    }

    /// <summary>
    /// A new utensil follows the same shape: a static field, plus a getter that checks the cache
    /// and Values before looking up its key.
    /// </summary>
    private static BuyableUtensil refrigerator1;
    public static BuyableUtensil Refrigerator1
    {
      get
      {
        if (refrigerator1 == null && Values != null)
        {
          refrigerator1 = (BuyableUtensil)Values.GetEnumItem("cfc43927f1712ae4097f0d3a760431e1");
        }

        return refrigerator1;
      }
    }

    private static BuyableUtensil standMixer1;
    public static BuyableUtensil StandMixer1
    {
      get
      {
        if (standMixer1 == null && Values != null)
        {
          standMixer1 = (BuyableUtensil)Values.GetEnumItem("e25c090606a0bbd4fadd3de23ac8f41e");
        }

        return standMixer1;
      }
    }

    /// <summary>
    /// Blender1 is resolved only when read, so unread entries never touch the collection.
    /// </summary>
    private static BuyableUtensil blender1;
    public static BuyableUtensil Blender1
    {
      get
      {
        if (blender1 == null && Values != null)
        {
          blender1 = (BuyableUtensil)Values.GetEnumItem("ef1cae734e3b9f84c825463d876f9d38");
        }

        return blender1;
      }
    }

  }

}
