/*
 * One avatar row from a spreadsheet: a Gender plus nine parts. Each part is a name column followed
 * by Primary A, Primary B, Secondary A and Secondary B columns, all held as strings. The Column
 * attribute on each field names the sheet header it is read from. Every field is exposed through a
 * read-only property, so nothing in the type changes these values once they are loaded. The class
 * holds no logic; what the strings mean is decided by the code that reads them.
 */
using System;
using Pelsara.Jalribex.Avatars.Parts;
using UnityEngine;
using UnityEngine.Serialization;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets
{
    /// <summary>
    /// Each part follows one fixed pattern, in the order body, hair, clothing, facial hair,
    /// accessories, eyes, eyebrows, mouths and cheeks. Adding a part takes five fields with
    /// matching Column names and five getters.
    /// </summary>
    [Serializable]
    public class AvatarRecord
    {
        /// <summary>
        /// Held as the Gender enum, unlike every other field here, which is a string.
        /// </summary>
        [SerializeField]
        [Column(Name = "Gender")]
        private Gender gender;

        /// <summary>
        /// Part name for the body; the four columns after it hold this part's Primary and Secondary
        /// A and B values.
        /// </summary>
        [SerializeField]
        [Column(Name = "Body")]
        private string body;

        /// <summary>
        /// First of the body's four paired columns; every later part repeats this Primary A,
        /// Primary B, Secondary A, Secondary B layout.
        /// </summary>
        [SerializeField]
        [Column(Name = "Body Primary A")]
        private string bodyPrimaryA;

        [SerializeField]
        [Column(Name = "Body Primary B")]
        private string bodyPrimaryB;

        [SerializeField]
        [Column(Name = "Body Secondary A")]
        private string bodySecondaryA;

        [SerializeField]
        [Column(Name = "Body Secondary B")]
        private string bodySecondaryB;

        /// <summary>
        /// Hair part, with the same five-column layout as the body.
        /// </summary>
        [SerializeField]
        [Column(Name = "Hair")]
        private string hair;

        [SerializeField]
        [Column(Name = "Hair Primary A")]
        private string hairPrimaryA;

        [SerializeField]
        [Column(Name = "Hair Primary B")]
        private string hairPrimaryB;

        [SerializeField]
        [Column(Name = "Hair Secondary A")]
        private string hairSecondaryA;

        [SerializeField]
        [Column(Name = "Hair Secondary B")]
        private string hairSecondaryB;

        /// <summary>
        /// Clothing part and its four paired columns.
        /// </summary>
        [SerializeField]
        [Column(Name = "Clothing")]
        private string clothing;

        [SerializeField]
        [Column(Name = "Clothing Primary A")]
        private string clothingPrimaryA;

        [SerializeField]
        [Column(Name = "Clothing Primary B")]
        private string clothingPrimaryB;

        [SerializeField]
        [Column(Name = "Clothing Secondary A")]
        private string clothingSecondaryA;

        [SerializeField]
        [Column(Name = "Clothing Secondary B")]
        private string clothingSecondaryB;

        /// <summary>
        /// Facial hair part; all five of its headers spell the part as one word, FacialHair.
        /// </summary>
        [SerializeField]
        [Column(Name = "FacialHair")]
        private string facialHair;

        [SerializeField]
        [Column(Name = "FacialHair Primary A")]
        private string facialHairPrimaryA;

        [SerializeField]
        [Column(Name = "FacialHair Primary B")]
        private string facialHairPrimaryB;

        [SerializeField]
        [Column(Name = "FacialHair Secondary A")]
        private string facialHairSecondaryA;

        [SerializeField]
        [Column(Name = "FacialHair Secondary B")]
        private string facialHairSecondaryB;

        /// <summary>
        /// The field, the property and the header all share this spelling. The Column name is the
        /// text tied to the sheet header, so it keeps the header's spelling even if the field is
        /// renamed.
        /// </summary>
        [SerializeField]
        [Column(Name = "Accesories")]
        private string accesories;

        [SerializeField]
        [Column(Name = "Accesories Primary A")]
        private string accesoriesPrimaryA;

        [SerializeField]
        [Column(Name = "Accesories Primary B")]
        private string accesoriesPrimaryB;

        [SerializeField]
        [Column(Name = "Accesories Secondary A")]
        private string accesoriesSecondaryA;

        [SerializeField]
        [Column(Name = "Accesories Secondary B")]
        private string accesoriesSecondaryB;

        /// <summary>
        /// Eyes part and its four paired columns.
        /// </summary>
        [SerializeField]
        [Column(Name = "Eyes")]
        private string eyes;

        [SerializeField]
        [Column(Name = "Eyes Primary A")]
        private string eyesPrimaryA;

        [SerializeField]
        [Column(Name = "Eyes Primary B")]
        private string eyesPrimaryB;

        [SerializeField]
        [Column(Name = "Eyes Secondary A")]
        private string eyesSecondaryA;

        [SerializeField]
        [Column(Name = "Eyes Secondary B")]
        private string eyesSecondaryB;

        /// <summary>
        /// Eyebrows part, with the same layout.
        /// </summary>
        [SerializeField]
        [Column(Name = "Eyebrows")]
        private string eyebrows;

        [SerializeField]
        [Column(Name = "Eyebrows Primary A")]
        private string eyebrowsPrimaryA;

        [SerializeField]
        [Column(Name = "Eyebrows Primary B")]
        private string eyebrowsPrimaryB;

        [SerializeField]
        [Column(Name = "Eyebrows Secondary A")]
        private string eyebrowsSecondaryA;

        [SerializeField]
        [Column(Name = "Eyebrows Secondary B")]
        private string eyebrowsSecondaryB;

        /// <summary>
        /// This part's header and field are plural, Mouths.
        /// </summary>
        [SerializeField]
        [Column(Name = "Mouths")]
        private string mouths;

        [SerializeField]
        [Column(Name = "Mouths Primary A")]
        private string mouthsPrimaryA;

        [SerializeField]
        [Column(Name = "Mouths Primary B")]
        private string mouthsPrimaryB;

        [SerializeField]
        [Column(Name = "Mouths Secondary A")]
        private string mouthsSecondaryA;

        [SerializeField]
        [Column(Name = "Mouths Secondary B")]
        private string mouthsSecondaryB;

        /// <summary>
        /// Cheeks part, the last group in the row.
        /// </summary>
        [SerializeField]
        [Column(Name = "Cheeks")]
        private string cheeks;

        [SerializeField]
        [Column(Name = "Cheeks Primary A")]
        private string cheeksPrimaryA;

        [SerializeField]
        [Column(Name = "Cheeks Primary B")]
        private string cheeksPrimaryB;

        [SerializeField]
        [Column(Name = "Cheeks Secondary A")]
        private string cheeksSecondaryA;

        [SerializeField]
        [Column(Name = "Cheeks Secondary B")]
        private string cheeksSecondaryB;

        /// <summary>
        /// Getters only: callers cannot change the record, and each property returns its field
        /// exactly as stored, empty or null included.
        /// </summary>
        public Gender Gender
        {
            get { return gender; }
        }

        /// <summary>
        /// The part getters follow the field order, five per part.
        /// </summary>
        public string Body
        {
            get { return body;}
        }

        public string BodyPrimaryA
        {
            get { return bodyPrimaryA; }
        }

        public string BodyPrimaryB
        {
            get { return bodyPrimaryB; }
        }

        public string BodySecondaryA
        {
            get { return bodySecondaryA; }
        }

        public string BodySecondaryB
        {
            get { return bodySecondaryB; }
        }

        public string Hair
        {
            get { return hair; }
        }

        public string HairPrimaryA
        {
            get { return hairPrimaryA; }
        }

        public string HairPrimaryB
        {
            get { return hairPrimaryB; }
        }

        public string HairSecondaryA
        {
            get { return hairSecondaryA; }
        }

        public string HairSecondaryB
        {
            get { return hairSecondaryB; }
        }

        public string Clothing
        {
            get { return clothing; }
        }

        public string ClothingPrimaryA
        {
            get { return clothingPrimaryA; }
        }

        public string ClothingPrimaryB
        {
            get { return clothingPrimaryB; }
        }

        public string ClothingSecondaryA
        {
            get { return clothingSecondaryA; }
        }

        public string ClothingSecondaryB
        {
            get { return clothingSecondaryB; }
        }

        public string FacialHair
        {
            get { return facialHair; }
        }

        public string FacialHairPrimaryA
        {
            get { return facialHairPrimaryA; }
        }

        public string FacialHairPrimaryB
        {
            get { return facialHairPrimaryB; }
        }

        public string FacialHairSecondaryA
        {
            get { return facialHairSecondaryA; }
        }

        public string FacialHairSecondaryB
        {
            get { return facialHairSecondaryB; }
        }

        public string Accesories
        {
            get { return accesories; }
        }

        public string AccesoriesPrimaryA
        {
            get { return accesoriesPrimaryA; }
        }

        public string AccesoriesPrimaryB
        {
            get { return accesoriesPrimaryB; }
        }

        public string AccesoriesSecondaryA
        {
            get { return accesoriesSecondaryA; }
        }

        public string AccesoriesSecondaryB
        {
            get { return accesoriesSecondaryB; }
        }

        public string Eyes
        {
            get { return eyes; }
        }

        public string EyesPrimaryA
        {
            get { return eyesPrimaryA; }
        }

        public string EyesPrimaryB
        {
            get { return eyesPrimaryB; }
        }

        public string EyesSecondaryA
        {
            get { return eyesSecondaryA; }
        }

        public string EyesSecondaryB
        {
            get { return eyesSecondaryB; }
        }

        public string Eyebrows
        {
            get { return eyebrows; }
        }

        public string EyebrowsPrimaryA
        {
            get { return eyebrowsPrimaryA; }
        }

        public string EyebrowsPrimaryB
        {
            get { return eyebrowsPrimaryB; }
        }

        public string EyebrowsSecondaryA
        {
            get { return eyebrowsSecondaryA; }
        }

        public string EyebrowsSecondaryB
        {
            get { return eyebrowsSecondaryB; }
        }

        public string Mouths
        {
            get { return mouths; }
        }

        public string MouthsPrimaryA
        {
            get { return mouthsPrimaryA; }
        }

        public string MouthsPrimaryB
        {
            get { return mouthsPrimaryB; }
        }

        public string MouthsSecondaryA
        {
            get { return mouthsSecondaryA; }
        }

        public string MouthsSecondaryB
        {
            get { return mouthsSecondaryB; }
        }

        public string Cheeks
        {
            get { return cheeks; }
        }

        public string CheeksPrimaryA
        {
            get { return cheeksPrimaryA; }
        }

        public string CheeksPrimaryB
        {
            get { return cheeksPrimaryB; }
        }

        public string CheeksSecondaryA
        {
            get { return cheeksSecondaryA; }
        }

        public string CheeksSecondaryB
        {
            get { return cheeksSecondaryB; }
        }
    }
}
