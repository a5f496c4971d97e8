/*
 * Exposes the SectionOverviewID camera values as static properties that are resolved on first read
 * from a registry collection. Values fetches the SectionOverviewIDs collection from EnumRegistry
 * by a fixed key and keeps it in a static field. Each item property checks its own static field,
 * then asks that collection for its item by a fixed key, casts it and caches it. While the
 * collection or its item is null, a property returns null and retries on the next read. The
 * section close-up camera IDs use the same pattern, but the caches and keys here are separate.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview
{
    public class SectionOverviewID : CameraID
    {
        /// <summary>
        /// Shared by all item properties of this class and independent of the close-up class's
        /// collection cache, since static fields belong to the class that declares them.
        /// </summary>
        private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewIDs values;

        /// <summary>
        /// Per-property caches, null until resolved and not reset afterwards anywhere in this
        /// class.
        /// </summary>
        static SectionOverviewID slicing;
        static SectionOverviewID straining;
        static SectionOverviewID cabinet;
        static SectionOverviewID table;
        static SectionOverviewID door;
        static SectionOverviewID fridgeAndBase;
        static SectionOverviewID stove;
        static SectionOverviewID blender;
        static SectionOverviewID mixing;
        static SectionOverviewID pastaMaking;
        static SectionOverviewID rolling;
        static SectionOverviewID combining;
        static SectionOverviewID grating;
        static SectionOverviewID kneading;
        static SectionOverviewID processing;
        static SectionOverviewID wrapping;
        static SectionOverviewID sorting;
        static SectionOverviewID whisking;
        static SectionOverviewID hall;
        /// <summary>
        /// new hides the Values member inherited from CameraID; access through the
        /// SectionOverviewID type gets this typed collection, access through CameraID does not.
        /// </summary>
        public static new Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewIDs Values
        {
            get
            {
                // A null result leaves values null, so the registry is asked again next time; a
                // result of another type makes the cast throw.
                if (values == null) { values = (Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewIDs)EnumRegistry.GetEnum("bbc507f0b78b1284ca69172f44bda068"); }
                return values;
            }
        }
        public static SectionOverviewID Slicing
        {
            get
            {
                // The order of the checks matters: the cache is tested first, so a filled cache
                // skips the Values getter entirely; if Values is null, the item lookup is skipped
                // and null is returned.
                if (slicing == null && Values != null) { slicing = (SectionOverviewID)Values.GetEnumItem("b47f1c52145b45a4393420b80f72d188"); }
                return slicing;
            }
        }
        public static SectionOverviewID Straining
        {
            get
            {
                if (straining == null && Values != null) { straining = (SectionOverviewID)Values.GetEnumItem("0f16110018095e348a134800a2783228"); }
                return straining;
            }
        }
        public static SectionOverviewID Cabinet
        {
            get
            {
                if (cabinet == null && Values != null) { cabinet = (SectionOverviewID)Values.GetEnumItem("bf37b0410a76fe645b2a6db2c6ccb733"); }
                return cabinet;
            }
        }
        public static SectionOverviewID Table
        {
            get
            {
                if (table == null && Values != null) { table = (SectionOverviewID)Values.GetEnumItem("5c3534f58b66e71438932984526f8578"); }
                return table;
            }
        }
        /// <summary>
        /// If GetEnumItem returns null for this key, door stays null and each later read repeats
        /// the lookup.
        /// </summary>
        public static SectionOverviewID Door
        {
            get
            {
                if (door == null && Values != null) { door = (SectionOverviewID)Values.GetEnumItem("097133495a1a88343ae02f840d5e05b8"); }
                return door;
            }
        }
        public static SectionOverviewID FridgeAndBase
        {
            get
            {
                if (fridgeAndBase == null && Values != null) { fridgeAndBase = (SectionOverviewID)Values.GetEnumItem("0e0594eecc3c0fc4ab3917513132d189"); }
                return fridgeAndBase;
            }
        }
        public static SectionOverviewID Stove
        {
            get
            {
                // Unrelated to SectionCloseUpID.Stove: it has a different class, cache field and
                // key, so the two can resolve to different objects.
                if (stove == null && Values != null) { stove = (SectionOverviewID)Values.GetEnumItem("d05718498ff46ab4381b1b0b190e1dba"); }
                return stove;
            }
        }
        public static SectionOverviewID Blender
        {
            get
            {
                if (blender == null && Values != null) { blender = (SectionOverviewID)Values.GetEnumItem("6390f4bf4ee009749b1465d031e44606"); }
                return blender;
            }
        }
        public static SectionOverviewID Mixing
        {
            get
            {
                // Values is read twice in this line; only the first read can reach EnumRegistry,
                // and the second returns the field the first one just confirmed is filled.
                if (mixing == null && Values != null) { mixing = (SectionOverviewID)Values.GetEnumItem("e26aff9f213509e4f91a09d235f5a9e6"); }
                return mixing;
            }
        }
        public static SectionOverviewID PastaMaking
        {
            get
            {
                // The property name and the key are independent; the lookup uses only the key
                // literal, so renaming the property leaves the resolved item unchanged.
                if (pastaMaking == null && Values != null) { pastaMaking = (SectionOverviewID)Values.GetEnumItem("27901958b59e56c4eaf7e7c418639f0a"); }
                return pastaMaking;
            }
        }
        public static SectionOverviewID Rolling
        {
            get
            {
                if (rolling == null && Values != null) { rolling = (SectionOverviewID)Values.GetEnumItem("041361644db521843a2d89c299514b96"); }
                return rolling;
            }
        }
        public static SectionOverviewID Combining
        {
            get
            {
                if (combining == null && Values != null) { combining = (SectionOverviewID)Values.GetEnumItem("ff3bd782e62d28f41ba1a124ce0fd042"); }
                return combining;
            }
        }
        public static SectionOverviewID Grating
        {
            get
            {
                if (grating == null && Values != null) { grating = (SectionOverviewID)Values.GetEnumItem("a22515893ad76c745a692f5c9a489125"); }
                return grating;
            }
        }
        public static SectionOverviewID Kneading
        {
            get
            {
                if (kneading == null && Values != null) { kneading = (SectionOverviewID)Values.GetEnumItem("0eca42f547cade5479004a68e53c4fba"); }
                return kneading;
            }
        }
        public static SectionOverviewID Processing
        {
            get
            {
                // Returns the same cached reference on every read after the first successful one.
                if (processing == null && Values != null) { processing = (SectionOverviewID)Values.GetEnumItem("e33d97dbbe435f94c8f4709563dfef71"); }
                return processing;
            }
        }
        public static SectionOverviewID Wrapping
        {
            get
            {
                if (wrapping == null && Values != null) { wrapping = (SectionOverviewID)Values.GetEnumItem("b8f039340a0a2bd4c9538316e28f18ed"); }
                return wrapping;
            }
        }
        public static SectionOverviewID Sorting
        {
            get
            {
                if (sorting == null && Values != null) { sorting = (SectionOverviewID)Values.GetEnumItem("7878b1d620c2340428be6d659383ab68"); }
                return sorting;
            }
        }
        public static SectionOverviewID Whisking
        {
            get
            {
                if (whisking == null && Values != null) { whisking = (SectionOverviewID)Values.GetEnumItem("530852802c735ae478be649b951e68df"); }
                return whisking;
            }
        }
        public static SectionOverviewID Hall
        {
            get
            {
                // Once hall is set, it is returned without consulting the registry again, even if
                // the registry's contents change later.
                if (hall == null && Values != null) { hall = (SectionOverviewID)Values.GetEnumItem("34df0588431313841a2a11be7ca4c9c4"); }
                return hall;
            }
        }
    }
}
