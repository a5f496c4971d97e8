/*
 * Names the environment buttons found at kitchen locations as a registry-backed enum. The static
 * accessors fetch the EnvironmentButtonIDs collection from EnumRegistry on first use, resolve each
 * named button from it by a fixed identifier, and cache both in static fields. Each instance
 * records the section overview it is seen in, finds its EnvironmentButton through the generic Get,
 * and creates a snapshot texture of its GameObject on first request. ResetGUITexture reloads that
 * snapshot only after GUITexture has created it.
 */
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.Snapshots.Camera;
using Pelsara.Jalribex.UI.Environment;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Locations.Buttons
{
  public class EnvironmentButtonID : LocationID
  {
    //Static field name is first letter lower case
    private static Pelsara.Jalribex.Gameplay.Locations.Buttons.EnvironmentButtonIDs values;

    //Static fields name are first letter lower-case
    private static EnvironmentButtonID stove;
    private static EnvironmentButtonID slicing;
    private static EnvironmentButtonID blender;
    private static EnvironmentButtonID mixing;
    private static EnvironmentButtonID pastaMaking;
    private static EnvironmentButtonID rolling;
    private static EnvironmentButtonID combining;
    private static EnvironmentButtonID straining;
    private static EnvironmentButtonID grating;
    private static EnvironmentButtonID kneading;
    private static EnvironmentButtonID oven;
    private static EnvironmentButtonID sorting;
    private static EnvironmentButtonID refrigerating;
    private static EnvironmentButtonID processing;
    private static EnvironmentButtonID wrapping;
    private static EnvironmentButtonID resting;
    private static EnvironmentButtonID whisking;
    private static EnvironmentButtonID table;
    private static EnvironmentButtonID inventory;
    private static EnvironmentButtonID door;

    /// <summary>
    /// Set in the inspector and only read back through SeenInSectionOverviewID.
    /// </summary>
    [SerializeField]
    private SectionOverviewID seenInSectionOverviewID;

    /// <summary>
    /// Created by the GUITexture getter on first use and kept for the life of this instance;
    /// ResetGUITexture reloads it in place.
    /// </summary>
    private SnapshotTexture guiTexture;

    public static Pelsara.Jalribex.Gameplay.Locations.Buttons.EnvironmentButtonIDs Values
    {
      get
      {
        // If the registry returns null, nothing is stored and the next access asks again.
        if (values == null)
        {
          values = (Pelsara.Jalribex.Gameplay.Locations.Buttons.EnvironmentButtonIDs)EnumRegistry.GetEnum("cab49c8584978a041b6a30946bca6c1e");
        }
        return values;
      }
    }

    public static EnvironmentButtonID Stove
    {
      get
      {
        // Like every named accessor here, this resolves its item once and then returns the cached
        // reference; while Values is null it returns null and tries again on a later call.
        if (stove == null && Values != null)
        {
          stove = (EnvironmentButtonID)Values.GetEnumItem("1c8bf0ec959f9c74d9bf64138d9f405c");
        }
        return stove;
      }
    }

    public static EnvironmentButtonID Slicing
    {
      get
      {
        if (slicing == null && Values != null)
        {
          slicing = (EnvironmentButtonID)Values.GetEnumItem("1182fe283da276a488e98f24b2595755");
        }
        return slicing;
      }
    }

    public static EnvironmentButtonID Blender
    {
      get
      {
        if (blender == null && Values != null)
        {
          blender = (EnvironmentButtonID)Values.GetEnumItem("b66d68805ccf31741b63a282b3204cb2");
        }
        return blender;
      }
    }

    public static EnvironmentButtonID Mixing
    {
      get
      {
        if (mixing == null && Values != null)
        {
          mixing = (EnvironmentButtonID)Values.GetEnumItem("66a97a0d9492a9548a5e6bee6815b2f0");
        }
        return mixing;
      }
    }

    public static EnvironmentButtonID PastaMaking
    {
      get
      {
        if (pastaMaking == null && Values != null)
        {
          pastaMaking = (EnvironmentButtonID)Values.GetEnumItem("1d6996a275eeaba478ec02210a1bd599");
        }
        return pastaMaking;
      }
    }

    public static EnvironmentButtonID Rolling
    {
      get
      {
        if (rolling == null && Values != null)
        {
          rolling = (EnvironmentButtonID)Values.GetEnumItem("b0448f49064b50b448d3db0342364331");
        }
        return rolling;
      }
    }

    public static EnvironmentButtonID Combining
    {
      get
      {
        if (combining == null && Values != null)
        {
          combining = (EnvironmentButtonID)Values.GetEnumItem("22807638a27f15445b642c383d263ba1");
        }
        return combining;
      }
    }

    public static EnvironmentButtonID Straining
    {
      get
      {
        if (straining == null && Values != null)
        {
          straining = (EnvironmentButtonID)Values.GetEnumItem("f04d1c4174066e942bf13e1955baec76");
        }
        return straining;
      }
    }

    public static EnvironmentButtonID Grating
    {
      get
      {
        if (grating == null && Values != null)
        {
          grating = (EnvironmentButtonID)Values.GetEnumItem("8d90acdf606fc40448561e236792dd6b");
        }
        return grating;
      }
    }

    public static EnvironmentButtonID Kneading
    {
      get
      {
        if (kneading == null && Values != null)
        {
          kneading = (EnvironmentButtonID)Values.GetEnumItem("edc3120beb2bb974b898aa59ea13dcdb");
        }
        return kneading;
      }
    }

    public static EnvironmentButtonID Oven
    {
      get
      {
        if (oven == null && Values != null)
        {
          oven = (EnvironmentButtonID)Values.GetEnumItem("443893d5edec2dd4fb34a3c71617575b");
        }
        return oven;
      }
    }

    public static EnvironmentButtonID Sorting
    {
      get
      {
        if (sorting == null && Values != null)
        {
          sorting = (EnvironmentButtonID)Values.GetEnumItem("850269812e26d7c499078adbb61aef1f");
        }
        // Each accessor caches only its own item, so reading one of them does not resolve the
        // others.
        return sorting;
      }
    }

    public static EnvironmentButtonID Refrigerating
    {
      get
      {
        if (refrigerating == null && Values != null)
        {
          refrigerating = (EnvironmentButtonID)Values.GetEnumItem("e55ea05def2f1834ea79a3fee5eee353");
        }
        return refrigerating;
      }
    }

    public static EnvironmentButtonID Processing
    {
      get
      {
        if (processing == null && Values != null)
        {
          processing = (EnvironmentButtonID)Values.GetEnumItem("0201c27b1c70de04ca130dd83f545aa5");
        }
        return processing;
      }
    }

    public static EnvironmentButtonID Wrapping
    {
      get
      {
        if (wrapping == null && Values != null)
        {
          wrapping = (EnvironmentButtonID)Values.GetEnumItem("bc690be08b0bbba46ad3861209dd4eb0");
        }
        return wrapping;
      }
    }

    public static EnvironmentButtonID Resting
    {
      get
      {
        if (resting == null && Values != null)
        {
          resting = (EnvironmentButtonID)Values.GetEnumItem("c502b8f1c3392104882cd349e1d846b1");
        }
        return resting;
      }
    }

    public static EnvironmentButtonID Whisking
    {
      get
      {
        if (whisking == null && Values != null)
        {
          whisking = (EnvironmentButtonID)Values.GetEnumItem("e5d3618e9f59f0648b21d7ae8778584a");
        }
        return whisking;
      }
    }

    public static EnvironmentButtonID Table
    {
      get
      {
        if (table == null && Values != null)
        {
          table = (EnvironmentButtonID)Values.GetEnumItem("6691d2f2988182442b0208f475ae9b04");
        }
        return table;
      }
    }

    public static EnvironmentButtonID Inventory
    {
      get
      {
        if (inventory == null && Values != null)
        {
          inventory = (EnvironmentButtonID)Values.GetEnumItem("acb0b54e1b0d1d946a97711a56f965d4");
        }
        return inventory;
      }
    }

    public static EnvironmentButtonID Door
    {
      get
      {
        // As with the other accessors, a failed lookup caches null, so this keeps calling
        // GetEnumItem until it returns an item.
        if (door == null && Values != null)
        {
          door = (EnvironmentButtonID)Values.GetEnumItem("6058f9e99a041024fb5a8b4732e755d7");
        }
        return door;
      }
    }

    public SectionOverviewID SeenInSectionOverviewID
    {
      get { return seenInSectionOverviewID; }
    }

    public EnvironmentButton Button
    {
      // The button is looked up through the generic Get on this ID on every read; nothing is
      // cached here.
      get { return this.Get<EnvironmentButton>(); }
    }

    public void ResetGUITexture()
    {
      // Does nothing until GUITexture has been read at least once; after that it reloads the
      // existing snapshot instead of creating a new one.
      if (guiTexture != null)
      {
        guiTexture.Load();
      }
    }

    public LoadableTexture GUITexture
    {
      get
      {
        if (guiTexture == null)
        {
          // A missing GameObject is reported in the log, and construction then continues with that
          // value.
          if (GameObject == null)
          {
            Debug.LogError("EnvironmentButtonID has null-GameObject");
          }
          // The snapshot is taken from the product display camera location at the environment
          // button size; because it is stored in the field, later reads return the same texture.
          guiTexture = new SnapshotTexture(GameObject, SnapshotCameraLocationID.ProductDisplay, SnapshotSizes.EnvironmentButton, false);
        }
        return guiTexture;
      }
    }
  }
}
