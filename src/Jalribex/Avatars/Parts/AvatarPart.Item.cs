/*
 * Holds one serialized entry of an avatar part: a prefab resource, the AvatarPartLocation it
 * belongs to, and a flag for skinned mesh remapping. Each value is exposed through a read-only
 * getter.
 */
using System;
using UnityEngine;
using Pelsara.Jalribex.Avatars.PartLocations;
using Pelsara.Framework.ResourceAssets.Types;

namespace Pelsara.Jalribex.Avatars.Parts
{

  public partial class AvatarPart
  {

    /// <summary>
    /// Serializable lets Unity store Item instances inline in the list field of the owning
    /// AvatarPart asset.
    /// </summary>
    [Serializable]
    public class Item
    {

      [SerializeField] private ResourceGameObject prefab;
      [SerializeField] private AvatarPartLocation location;
      [SerializeField] private bool remapSkinnedMesh;

      public ResourceGameObject Prefab
      {
        get
        {
          return prefab;
        }
      }

      public AvatarPartLocation Location
      {
        get
        {
          return location;
        }
      }

      public bool RemapSkinnedMesh
      {
        get
        {
          return remapSkinnedMesh;
        }
      }

    }

  }

}
