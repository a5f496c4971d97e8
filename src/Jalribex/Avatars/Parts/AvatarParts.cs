/*
 * Asset listing all avatar parts, with cached views filtered by gender. Male and Female each
 * include gender-neutral parts. Each view is built on first access and then kept as a read-only
 * list. The caches are non-serialized and are not rebuilt if the underlying list changes later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Avatars.Parts
{
    [CreateAssetMenu(fileName = "AvatarParts", menuName = "Database/AvatarParts")]
    public class AvatarParts : Framework.Enums.Enum<AvatarPart>
    {
        [NonSerialized]
        private IList<AvatarPart> maleParts;
        [NonSerialized]
        private IList<AvatarPart> femaleParts;

        public IList<AvatarPart> Male
        {
            get
            {
                if (maleParts == null)
                {
                    maleParts = this.Where(p => p.Gender == Gender.None || p.Gender == Gender.Male).ToList().AsReadOnly();
                }

                return maleParts;
            }
        }

        public IList<AvatarPart> Female
        {
            get
            {
                if (femaleParts == null)
                {
                    femaleParts = this.Where(p => p.Gender == Gender.None || p.Gender == Gender.Female).ToList().AsReadOnly();
                }
                return femaleParts;
            }
        }

        /// <summary>
        /// Only Gender.Male selects the male view; every other value, Gender.None included, returns
        /// the female view.
        /// </summary>
        public IList<AvatarPart> GetByGender(Gender gender)
        {
            if (gender == Gender.Male)
            {
                return Male;
            }

            return Female;
        }
    }
}
