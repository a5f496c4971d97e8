/*
 * Four colours used to tint one avatar part, all white by default, with value equality and
 * hashing. The FormerlySerializedAs attributes let colours saved under the older field names load
 * into the current fields. AvatarObject writes the fields, in order, to the _PrimaryColor,
 * _SecondaryColor, _TertiaryColor and _QuartiaryColor shader properties.
 */
using System;
using Pelsara.Framework.Enums;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.Avatars.PartCategories
{
    [Serializable]
    public class AvatarPartColorSetting
    {
        [SerializeField]
        [FormerlySerializedAs("primary")]
        private Color primaryA = Color.white;

         [SerializeField]
         [FormerlySerializedAs("secondary")]
        private Color primaryB = Color.white;

         [SerializeField]
         [FormerlySerializedAs("otherPartPrimary")]
        private Color secondaryA = Color.white;

         [SerializeField]
         [FormerlySerializedAs("otherPartSecondary")]
        private Color secondaryB = Color.white;

        public Color PrimaryA { get { return primaryA; } }
        public Color PrimaryB { get { return primaryB; } }
        public Color SecondaryA { get { return secondaryA; } }
        public Color SecondaryB { get { return secondaryB; } }

        public AvatarPartColorSetting()
        {

        }

        /// <summary>
        /// Arguments are taken in field order; swapping two of them changes which shader slot each
        /// colour reaches.
        /// </summary>
        public AvatarPartColorSetting(Color primaryA, Color primaryB, Color secondaryA, Color secondaryB)
        {
            this.primaryA = primaryA;
            this.primaryB = primaryB;
            this.secondaryA = secondaryA;
            this.secondaryB = secondaryB;
        }

        /// <summary>
        /// Color is a struct, so the clone holds its own copies: it compares equal to the original
        /// but is a separate object.
        /// </summary>
        public AvatarPartColorSetting Clone()
        {
            var clone = new AvatarPartColorSetting();

            clone.primaryA = this.primaryA;
            clone.primaryB = this.primaryB;
            clone.secondaryA = this.secondaryA;
            clone.secondaryB = this.secondaryB;

            return clone;
        }

        /// <summary>
        /// Compares every component of all four colours exactly, so even a tiny float difference
        /// makes two settings unequal.
        /// </summary>
        protected bool Equals(AvatarPartColorSetting other)
        {
            return primaryA.Equals(other.primaryA) && primaryB.Equals(other.primaryB) && secondaryA.Equals(other.secondaryA) && secondaryB.Equals(other.secondaryB);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The check needs the exact same runtime type, so an instance of a derived type never
            // equals a base instance with the same colours.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((AvatarPartColorSetting)obj);
        }

        /// <summary>
        /// Combines the four colour hashes in a fixed order (multiply by 397, then XOR), matching
        /// the fields Equals compares; unchecked lets the multiplication wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = primaryA.GetHashCode();
                hashCode = (hashCode * 397) ^ primaryB.GetHashCode();
                hashCode = (hashCode * 397) ^ secondaryA.GetHashCode();
                hashCode = (hashCode * 397) ^ secondaryB.GetHashCode();
                return hashCode;
            }
        }
    }
}
