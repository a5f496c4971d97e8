/*
 * Exposes a fixed set of SectionCloseUpID camera values as static properties, each resolved the
 * first time it is read. The Values property fetches the SectionCloseUpIDs collection from
 * EnumRegistry by a fixed key and caches it in a static field. Each item property first checks its
 * own static cache, then asks that collection for its item by another fixed key, casts the result
 * and stores it. No lookup runs until a property is read. While the collection or item can't be
 * obtained, a property returns null and tries again on later reads.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp
{
    public class SectionCloseUpID : CameraID
    {
        /// <summary>
        /// Static cache of the registry collection, shared by all the item properties below so they
        /// all resolve against one collection; it stays null until EnumRegistry returns a non-null
        /// object.
        /// </summary>
        private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpIDs values;

        /// <summary>
        /// One static cache field per property below, initially null; nothing in this class clears
        /// them once filled, so each property keeps returning the first object it resolved for the
        /// life of the program.
        /// </summary>
        static SectionCloseUpID stove;
        static SectionCloseUpID sink;
        static SectionCloseUpID recipes;
        static SectionCloseUpID tablet;
        static SectionCloseUpID dinnerTable;
        static SectionCloseUpID shoppingBag;
        static SectionCloseUpID minigameStirring;
        static SectionCloseUpID minigameKneading;
        static SectionCloseUpID minigameIngredientSorting;
        static SectionCloseUpID minigameSlicing;
        static SectionCloseUpID minigameRolling;
        static SectionCloseUpID minigameGrating;
        static SectionCloseUpID minigameCombining;
        static SectionCloseUpID minigameBaking;
        static SectionCloseUpID recipeResults;
        static SectionCloseUpID minigameBoiling;
        static SectionCloseUpID minigamePastaMaking;
        static SectionCloseUpID tablePlate;
        static SectionCloseUpID tableCenterPiece;
        static SectionCloseUpID tableOverview;
        static SectionCloseUpID tableFullView;
        static SectionCloseUpID minigameRefrigerating;
        static SectionCloseUpID minigameProcessing;
        static SectionCloseUpID minigameStraining;
        static SectionCloseUpID minigameChopping;
        static SectionCloseUpID minigameBlending;
        static SectionCloseUpID minigamePeeling;
        static SectionCloseUpID minigameWrapping;
        static SectionCloseUpID minigameResting;
        static SectionCloseUpID minigameWhisking;
        static SectionCloseUpID tablePresentation1;
        static SectionCloseUpID tablePresentation2;
        static SectionCloseUpID tablePresentationScore;
        /// <summary>
        /// Declared with new, so it hides the inherited Values of CameraID rather than overriding
        /// it: code that reads Values through CameraID gets the base member, while
        /// SectionCloseUpID.Values returns this typed collection.
        /// </summary>
        public static new Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpIDs Values
        {
            get
            {
                // The explicit cast throws InvalidCastException if the registry hands back an
                // object of another type; if it returns null, the field stays null and the next
                // read repeats the lookup.
                if (values == null) { values = (Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpIDs)EnumRegistry.GetEnum("0b58354f351ff4440bf8e1dd32f185cb"); }
                return values;
            }
        }
        /// <summary>
        /// Every item property in this class follows this same pattern and differs only in its
        /// cache field and key literal.
        /// </summary>
        public static SectionCloseUpID Stove
        {
            get
            {
                // Because && short-circuits, Values is not touched once stove is filled. Trace: on
                // the first read stove is null, Values yields the collection, GetEnumItem is
                // called with the key, and the cast result is stored; on the second read the check
                // fails at once and the field is returned. If Values is null, GetEnumItem is never
                // called and null comes back.
                if (stove == null && Values != null) { stove = (SectionCloseUpID)Values.GetEnumItem("51647067d1eff7a46b7ca1b7154c9d99"); }
                // May be null, so callers must handle that case when the registry has not supplied
                // the collection or the item.
                return stove;
            }
        }
        public static SectionCloseUpID Sink
        {
            get
            {
                // Values is read twice here, once for the check and once for the call; the second
                // read finds the field already filled and just returns it, so no extra registry
                // lookup happens.
                if (sink == null && Values != null) { sink = (SectionCloseUpID)Values.GetEnumItem("b210a3c7d290c0144949db566faa9dc9"); }
                return sink;
            }
        }
        public static SectionCloseUpID Recipes
        {
            get
            {
                // The key literal is the only link between this property and its item in the
                // collection; editing it changes which item Recipes resolves to, and the property
                // name plays no part in the lookup.
                if (recipes == null && Values != null) { recipes = (SectionCloseUpID)Values.GetEnumItem("969ef3f7ef96545429de47a05e28fa94"); }
                return recipes;
            }
        }
        public static SectionCloseUpID Tablet
        {
            get
            {
                if (tablet == null && Values != null) { tablet = (SectionCloseUpID)Values.GetEnumItem("4e6fea25a393e144e9ef6d70383ad6b0"); }
                return tablet;
            }
        }
        public static SectionCloseUpID DinnerTable
        {
            get
            {
                // The cast to SectionCloseUpID throws if the item found for this key is of another
                // type, so the collection's items for these keys must be SectionCloseUpID
                // instances; a null item casts without error and is looked up again on the next
                // read.
                if (dinnerTable == null && Values != null) { dinnerTable = (SectionCloseUpID)Values.GetEnumItem("cf785af8a20b8da46a13bab82e3cbfdb"); }
                return dinnerTable;
            }
        }
        public static SectionCloseUpID ShoppingBag
        {
            get
            {
                if (shoppingBag == null && Values != null) { shoppingBag = (SectionCloseUpID)Values.GetEnumItem("c3bdd6e8b52b72d44b091b1b06ba9346"); }
                return shoppingBag;
            }
        }
        public static SectionCloseUpID MinigameStirring
        {
            get
            {
                // The order of the properties in this file has no effect, because each resolves
                // independently by its own key; a new entry needs a new static field plus a
                // property that copies this pattern with its own key.
                if (minigameStirring == null && Values != null) { minigameStirring = (SectionCloseUpID)Values.GetEnumItem("653b92ddff8a1144293e662d4469e52b"); }
                return minigameStirring;
            }
        }
        public static SectionCloseUpID MinigameKneading
        {
            get
            {
                if (minigameKneading == null && Values != null) { minigameKneading = (SectionCloseUpID)Values.GetEnumItem("76b53cf2d55a922418271a28c1dcf29a"); }
                return minigameKneading;
            }
        }
        public static SectionCloseUpID MinigameIngredientSorting
        {
            get
            {
                if (minigameIngredientSorting == null && Values != null) { minigameIngredientSorting = (SectionCloseUpID)Values.GetEnumItem("5ce474bb269281c4d9435c3791f69f50"); }
                return minigameIngredientSorting;
            }
        }
        public static SectionCloseUpID MinigameSlicing
        {
            get
            {
                if (minigameSlicing == null && Values != null) { minigameSlicing = (SectionCloseUpID)Values.GetEnumItem("4d45cb28c44b7c64a9c9e95d3ac263ad"); }
                return minigameSlicing;
            }
        }
        public static SectionCloseUpID MinigameRolling
        {
            get
            {
                if (minigameRolling == null && Values != null) { minigameRolling = (SectionCloseUpID)Values.GetEnumItem("35056463055e78644b09906b03d62ec5"); }
                return minigameRolling;
            }
        }
        public static SectionCloseUpID MinigameGrating
        {
            get
            {
                if (minigameGrating == null && Values != null) { minigameGrating = (SectionCloseUpID)Values.GetEnumItem("d0716a8dbf82c4741acf74c6cc73e9fb"); }
                return minigameGrating;
            }
        }
        public static SectionCloseUpID MinigameCombining
        {
            get
            {
                if (minigameCombining == null && Values != null) { minigameCombining = (SectionCloseUpID)Values.GetEnumItem("f309fa332f6c1ee469592d70cf017a19"); }
                return minigameCombining;
            }
        }
        public static SectionCloseUpID MinigameBaking
        {
            get
            {
                // Reading one property never fills another property's cache; each property makes
                // its registry lookups only until its first successful read.
                if (minigameBaking == null && Values != null) { minigameBaking = (SectionCloseUpID)Values.GetEnumItem("18f894c449a1b2a41a5ae091a46a0c3a"); }
                return minigameBaking;
            }
        }
        public static SectionCloseUpID RecipeResults
        {
            get
            {
                if (recipeResults == null && Values != null) { recipeResults = (SectionCloseUpID)Values.GetEnumItem("0bd4a58d932f98544b26f8fd86e3c444"); }
                return recipeResults;
            }
        }
        public static SectionCloseUpID MinigameBoiling
        {
            get
            {
                if (minigameBoiling == null && Values != null) { minigameBoiling = (SectionCloseUpID)Values.GetEnumItem("e52b68060a195b5428581c6f00e2b8dc"); }
                return minigameBoiling;
            }
        }
        public static SectionCloseUpID MinigamePastaMaking
        {
            get
            {
                if (minigamePastaMaking == null && Values != null) { minigamePastaMaking = (SectionCloseUpID)Values.GetEnumItem("464c4c3784dba22489ca95277ef776c2"); }
                return minigamePastaMaking;
            }
        }
        public static SectionCloseUpID TablePlate
        {
            get
            {
                // Because the cached object is returned on each later read, repeated reads of
                // TablePlate yield the same reference once resolved.
                if (tablePlate == null && Values != null) { tablePlate = (SectionCloseUpID)Values.GetEnumItem("40bf02e498a90fe4ca227dc428cf7009"); }
                return tablePlate;
            }
        }
        public static SectionCloseUpID TableCenterPiece
        {
            get
            {
                if (tableCenterPiece == null && Values != null) { tableCenterPiece = (SectionCloseUpID)Values.GetEnumItem("1e5768864ed17f548948a4987db7a693"); }
                return tableCenterPiece;
            }
        }
        public static SectionCloseUpID TableOverview
        {
            get
            {
                if (tableOverview == null && Values != null) { tableOverview = (SectionCloseUpID)Values.GetEnumItem("b84a27246f9f1734caf9458878803342"); }
                return tableOverview;
            }
        }
        public static SectionCloseUpID TableFullView
        {
            get
            {
                if (tableFullView == null && Values != null) { tableFullView = (SectionCloseUpID)Values.GetEnumItem("ad06181e48af0e44f8b673d1e08437f2"); }
                return tableFullView;
            }
        }
        public static SectionCloseUpID MinigameRefrigerating
        {
            get
            {
                if (minigameRefrigerating == null && Values != null) { minigameRefrigerating = (SectionCloseUpID)Values.GetEnumItem("674687468ac49b040942c2b449fe3a83"); }
                return minigameRefrigerating;
            }
        }
        public static SectionCloseUpID MinigameProcessing
        {
            get
            {
                // A caller that reads this before the registry can supply the collection gets null
                // and no cache entry, so a later read, once the collection is available, still
                // resolves normally.
                if (minigameProcessing == null && Values != null) { minigameProcessing = (SectionCloseUpID)Values.GetEnumItem("a0a1eccc1a38ad040ace66ee955e888f"); }
                return minigameProcessing;
            }
        }
        public static SectionCloseUpID MinigameStraining
        {
            get
            {
                if (minigameStraining == null && Values != null) { minigameStraining = (SectionCloseUpID)Values.GetEnumItem("5e2b7fdd70a579f4f8b214d8c66b4ed0"); }
                return minigameStraining;
            }
        }
        public static SectionCloseUpID MinigameChopping
        {
            get
            {
                if (minigameChopping == null && Values != null) { minigameChopping = (SectionCloseUpID)Values.GetEnumItem("5f38358244eaa334e873deb7f75fe0ef"); }
                return minigameChopping;
            }
        }
        public static SectionCloseUpID MinigameBlending
        {
            get
            {
                if (minigameBlending == null && Values != null) { minigameBlending = (SectionCloseUpID)Values.GetEnumItem("60a4d0c6c82c2354982c4848b53576db"); }
                return minigameBlending;
            }
        }
        public static SectionCloseUpID MinigamePeeling
        {
            get
            {
                if (minigamePeeling == null && Values != null) { minigamePeeling = (SectionCloseUpID)Values.GetEnumItem("5a154a7893d6bea428bbeb0603bb4db2"); }
                return minigamePeeling;
            }
        }
        public static SectionCloseUpID MinigameWrapping
        {
            get
            {
                if (minigameWrapping == null && Values != null) { minigameWrapping = (SectionCloseUpID)Values.GetEnumItem("6774f07dcec450c41af58d4020f5dafc"); }
                return minigameWrapping;
            }
        }
        public static SectionCloseUpID MinigameResting
        {
            get
            {
                if (minigameResting == null && Values != null) { minigameResting = (SectionCloseUpID)Values.GetEnumItem("8251f3d739a69b343b30043ff7ffb9f4"); }
                return minigameResting;
            }
        }
        public static SectionCloseUpID MinigameWhisking
        {
            get
            {
                if (minigameWhisking == null && Values != null) { minigameWhisking = (SectionCloseUpID)Values.GetEnumItem("d2d8d5dfda8ad7f499c027668b4d4c0b"); }
                return minigameWhisking;
            }
        }
        public static SectionCloseUpID TablePresentation1
        {
            get
            {
                // TablePresentation1, TablePresentation2 and TablePresentationScore are separate
                // items with separate keys and caches; nothing here ties them together or orders
                // them.
                if (tablePresentation1 == null && Values != null) { tablePresentation1 = (SectionCloseUpID)Values.GetEnumItem("526714d1142588444ad90446daf61c79"); }
                return tablePresentation1;
            }
        }
        public static SectionCloseUpID TablePresentation2
        {
            get
            {
                if (tablePresentation2 == null && Values != null) { tablePresentation2 = (SectionCloseUpID)Values.GetEnumItem("ec1b88e8f65fde14e8404b53190591bb"); }
                return tablePresentation2;
            }
        }
        public static SectionCloseUpID TablePresentationScore
        {
            get
            {
                // As with the other properties, the returned field stays null until both the
                // collection and this key's item have been obtained.
                if (tablePresentationScore == null && Values != null) { tablePresentationScore = (SectionCloseUpID)Values.GetEnumItem("cad0791f753d8934597c3ba76f681f0d"); }
                return tablePresentationScore;
            }
        }
    }
}
