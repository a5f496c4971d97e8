/*
 * Exposes SaraLocationID location values as static properties, each fetched on first read from the
 * SaraLocationIDs collection that Values obtains from EnumRegistry by a fixed key. Each item
 * property caches its result in a private static field. While the collection or the item is
 * unavailable, the property returns null and retries on later reads.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Locations.Characters.Sara
{
    public class SaraLocationID : LocationID
    {
        private static Pelsara.Jalribex.Gameplay.Locations.Characters.Sara.SaraLocationIDs values;

        /// <summary>
        /// Private static caches, one per property, null until the first successful lookup and
        /// never cleared here.
        /// </summary>
        private static SaraLocationID cabinet;
        private static SaraLocationID fridge;
        private static SaraLocationID workArea;
        private static SaraLocationID intro;
        private static SaraLocationID tablet;
        private static SaraLocationID afterDinnerParty;
        private static SaraLocationID ingredientSorting;

        /// <summary>
        /// new hides the Values member inherited through LocationID, so this typed collection is
        /// reached only through the SaraLocationID type.
        /// </summary>
        public static new Pelsara.Jalribex.Gameplay.Locations.Characters.Sara.SaraLocationIDs Values
        {
            get
            {
                // The cast throws if the registry returns an object that isn't SaraLocationIDs; a
                // null result stays null and is retried.
                if (values == null) { values = (Pelsara.Jalribex.Gameplay.Locations.Characters.Sara.SaraLocationIDs)EnumRegistry.GetEnum("feecb224fe72f5a4f835abc7955f7867"); }
                return values;
            }
        }
        public static SaraLocationID Cabinet
        {
            get
            {
                // Skips the lookup once cabinet is cached; with no collection, it returns null
                // without calling GetEnumItem.
                if (cabinet == null && Values != null) { cabinet = (SaraLocationID)Values.GetEnumItem("21b43a3467a57d645ae1234b5ea8d972"); }
                return cabinet;
            }
        }
        public static SaraLocationID Fridge
        {
            get
            {
                if (fridge == null && Values != null) { fridge = (SaraLocationID)Values.GetEnumItem("8d54de108d0f2d64ebda4865e5f327b3"); }
                return fridge;
            }
        }
        public static SaraLocationID WorkArea
        {
            get
            {
                if (workArea == null && Values != null) { workArea = (SaraLocationID)Values.GetEnumItem("8e5a25f64f38731488fce75a0525e20a"); }
                return workArea;
            }
        }
        public static SaraLocationID Intro
        {
            get
            {
                if (intro == null && Values != null) { intro = (SaraLocationID)Values.GetEnumItem("b6af43e70e34bf44c9e5d767dccf7815"); }
                return intro;
            }
        }
        public static SaraLocationID Tablet
        {
            get
            {
                if (tablet == null && Values != null) { tablet = (SaraLocationID)Values.GetEnumItem("bc912b68a59e43f42a065fb032161680"); }
                return tablet;
            }
        }
        public static SaraLocationID AfterDinnerParty
        {
            get
            {
                if (afterDinnerParty == null && Values != null) { afterDinnerParty = (SaraLocationID)Values.GetEnumItem("9530ec7e9aa5be74389cf8c551ccbc2e"); }
                return afterDinnerParty;
            }
        }
        public static SaraLocationID IngredientSorting
        {
            get
            {
                // The resolved object must be a SaraLocationID or the cast throws; a null item
                // leaves the cache empty for the next read.
                if (ingredientSorting == null && Values != null) { ingredientSorting = (SaraLocationID)Values.GetEnumItem("48e269e955309484eb38caa9c3d0ea46"); }
                return ingredientSorting;
            }
        }
    }
}
