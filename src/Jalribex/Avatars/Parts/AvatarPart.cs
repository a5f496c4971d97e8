/*
 * Makes an avatar part an enum item that carries a serialized gender and a list of Item entries,
 * both exposed through getters.
 */
using Pelsara.Framework.Enums;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.Avatars.Parts
{

  public partial class AvatarPart : EnumItem
  {

    [SerializeField] private Gender gender;
    [SerializeField] private List<Item> items;

    public Gender Gender
    {
      get
      {
        return gender;
      }
    }

    /// <summary>
    /// Returns the serialized list itself, so changes a caller makes alter the part's data.
    /// </summary>
    public List<Item> Items
    {
      get
      {
        return items;
      }
    }

  }

}
