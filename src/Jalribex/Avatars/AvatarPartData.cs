/*
 * Pairs one avatar part with the colour setting used to tint it. Constructors take a part with a
 * fresh all-white colour setting, or a part with a given setting. GenerateRandom picks a part from
 * a category, filtered by gender.
 */
using System;
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Avatars.PartCategories;
using Pelsara.Jalribex.Avatars.Parts;
using UnityEngine;

namespace Pelsara.Jalribex.Avatars
{
    [Serializable]
    public class AvatarPartData
    {
        [SerializeField]
        [EnumEditorOptions(DrawType = EnumDrawType.MultiDropDown, ShowAddButton = false, ShowFindReferencesButton = false)]
        private AvatarPart part;

        [SerializeField]
        private AvatarPartColorSetting colorSetting;

        public AvatarPart Part { get { return part; } }

        public AvatarPartColorSetting ColorSetting { get { return colorSetting; } }

        /// <summary>
        /// Reads part.Items directly, so part must be set before this is used.
        /// </summary>
        public bool CanSpawn { get { return part.Items != null; } }

        /// <summary>
        /// Leaves both part and colorSetting null; serialization and GenerateRandom use it.
        /// </summary>
        public AvatarPartData()
        { }

        public AvatarPartData(AvatarPart targetAvatarPart)
        {
            part = targetAvatarPart;
            colorSetting = new AvatarPartColorSetting();
        }

        public AvatarPartData(AvatarPart targetAvatarPart, AvatarPartColorSetting targetColorSettingSetting)
        {
            part = targetAvatarPart;
            colorSetting = targetColorSettingSetting;
        }


        public static AvatarPartData GenerateRandom(Gender gender, AvatarPartCategory category)
        {
            var data = new AvatarPartData();
            var parts = category.Parts.GetByGender(gender);
            // With no matching parts, the result keeps a null part and a null colour setting,
            // which AvatarObject.Initialize then skips.
            if (parts.Count > 0)
            {
                data.part = parts.Random();
            }
            return data;
        }

        public void SetColorSetting(AvatarPartColorSetting targetColorSettings)
        {
            colorSetting = targetColorSettings;
        }
    }
}
