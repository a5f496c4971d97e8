/*
 * Serializable list of colour settings, exposed as an array, an indexer and a count; it starts as
 * an empty array, so Count is 0 rather than throwing.
 */
using System;
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Avatars.PartCategories
{
    [Serializable]
    public class AvatarPartColors
    {
        [SerializeField]
        private AvatarPartColorSetting[] colors = new AvatarPartColorSetting[0];

        public AvatarPartColorSetting[] Colors { get { return colors; } }
        public AvatarPartColorSetting this[int index] { get { return colors[index]; } }
        public int Count { get { return colors.Length; } }
    }
}
