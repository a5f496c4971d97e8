/*
 * Gives code typed, lazily cached access to the camera ID enum set and to two groups of section
 * IDs, one for close-ups and one for overviews. Each group's Values getter asks EnumRegistry for a
 * whole enum set by a fixed key. Each item getter first goes through its group's Values, then asks
 * that set for one item by its own key. Each result is kept in a private static field. A lookup
 * runs again on every access for as long as the result is null, so a missing set or item is
 * retried rather than remembered as absent.
 */
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using UnityEngine;


namespace Pelsara.Jalribex.Gameplay.Locations.Camera
{
	public partial class CameraID : LocationID
	{
		/// <summary>
		/// Cache for Values. It stays null until the registry returns an object that casts to
		/// CameraIDs, and it is shared by every CameraID instance because it is static.
		/// </summary>
		private static Pelsara.Jalribex.Gameplay.Locations.Camera.CameraIDs values;
		/// <summary>
		/// Callers that need the full camera ID set read it here instead of calling EnumRegistry
		/// themselves, so the key string lives in one place.
		/// </summary>
		public static Pelsara.Jalribex.Gameplay.Locations.Camera.CameraIDs Values
		{
			get
			{
				// Null is the only "not loaded yet" marker. If the registry has nothing for the
				// key, the field stays null and the next call asks again. That means repeated
				// misses each cost a registry lookup.
				if (values == null)
				{
					// The "as" cast turns a registry result of the wrong type into null instead of
					// throwing. For example, if the key maps to some other enum set, the getter
					// returns null and the cast is tried again on the next read.
					values = EnumRegistry.GetEnum("2962cb47ad97cb649a8eeeaf780fd8fa") as Pelsara.Jalribex.Gameplay.Locations.Camera.CameraIDs;
				}
				// Returns the cached set, or null when the lookup or the cast failed. Callers must
				// handle that null.
				return values;
			}
		}

		/// <summary>
		/// Lives inside CameraID, so callers write CameraID.SectionCloseUpIDs.Stove. Its name
		/// matches the enum set type SectionCloseUp.SectionCloseUpIDs. Inside this class the bare
		/// name would resolve to the class itself, which is why every type here is written fully
		/// qualified.
		/// </summary>
		public static class SectionCloseUpIDs
		{
			/// <summary>
			/// Hides the outer CameraID.values field inside this class. The close-up set is cached
			/// separately from the camera ID set and from the overview set.
			/// </summary>
			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpIDs values;
			/// <summary>
			/// Loads the close-up enum set the same way as CameraID.Values, but under a different
			/// registry key. Every item getter in this class depends on this property.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpIDs Values { get { if (values == null) { values = EnumRegistry.GetEnum("0b58354f351ff4440bf8e1dd32f185cb") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpIDs; } return values; } }

			/// <summary>
			/// Cached close-up item. Like every item field here, it is filled only by its own
			/// getter and is never cleared.
			/// </summary>
			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID stove;
			/// <summary>
			/// The "Values != null" guard skips GetEnumItem while the set is missing, so Stove
			/// returns null rather than dereferencing null. Trace: on the first read, stove is null
			/// and Values loads the set. GetEnumItem is then called, and a successful cast fills
			/// stove. Later reads return the field without touching the registry.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID Stove { get { if (stove == null && Values != null) { stove = Values.GetEnumItem("51647067d1eff7a46b7ca1b7154c9d99") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return stove; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID sink;
			/// <summary>
			/// Reading Sink before anything else in this class also loads and caches Values. Any
			/// getter can be the first one called; no init call is needed.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID Sink { get { if (sink == null && Values != null) { sink = Values.GetEnumItem("b210a3c7d290c0144949db566faa9dc9") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return sink; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID recipes;
			/// <summary>
			/// Each item is resolved on its own. Reading Recipes fills only the recipes field and
			/// leaves the other item fields null until their own getters run.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID Recipes { get { if (recipes == null && Values != null) { recipes = Values.GetEnumItem("969ef3f7ef96545429de47a05e28fa94") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return recipes; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tablet;
			/// <summary>
			/// The key string, not the property name, decides which registry item comes back.
			/// Renaming Tablet leaves the lookup unchanged, but editing the key points it at a
			/// different item or at nothing.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID Tablet { get { if (tablet == null && Values != null) { tablet = Values.GetEnumItem("4e6fea25a393e144e9ef6d70383ad6b0") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return tablet; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID dinnerTable;
			/// <summary>
			/// If GetEnumItem returns an item of another type, the "as" cast yields null.
			/// DinnerTable then keeps returning null and keeps retrying the lookup.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID DinnerTable { get { if (dinnerTable == null && Values != null) { dinnerTable = Values.GetEnumItem("cf785af8a20b8da46a13bab82e3cbfdb") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return dinnerTable; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID shoppingBag;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID ShoppingBag { get { if (shoppingBag == null && Values != null) { shoppingBag = Values.GetEnumItem("c3bdd6e8b52b72d44b091b1b06ba9346") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return shoppingBag; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameStirring;
			/// <summary>
			/// The minigame close-ups that follow use the same lookup shape as the fixed-station
			/// entries above. Their field names and getters only group them by naming, not by any
			/// code difference.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameStirring { get { if (minigameStirring == null && Values != null) { minigameStirring = Values.GetEnumItem("653b92ddff8a1144293e662d4469e52b") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameStirring; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameKneading;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameKneading { get { if (minigameKneading == null && Values != null) { minigameKneading = Values.GetEnumItem("76b53cf2d55a922418271a28c1dcf29a") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameKneading; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameIngredientSorting;
			/// <summary>
			/// The field and the getter must name the same backing field. Copying this line for a
			/// new entry without renaming all three references to the field would make two
			/// properties share one cache.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameIngredientSorting { get { if (minigameIngredientSorting == null && Values != null) { minigameIngredientSorting = Values.GetEnumItem("5ce474bb269281c4d9435c3791f69f50") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameIngredientSorting; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameSlicing;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameSlicing { get { if (minigameSlicing == null && Values != null) { minigameSlicing = Values.GetEnumItem("4d45cb28c44b7c64a9c9e95d3ac263ad") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameSlicing; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameRolling;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameRolling { get { if (minigameRolling == null && Values != null) { minigameRolling = Values.GetEnumItem("35056463055e78644b09906b03d62ec5") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameRolling; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameGrating;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameGrating { get { if (minigameGrating == null && Values != null) { minigameGrating = Values.GetEnumItem("d0716a8dbf82c4741acf74c6cc73e9fb") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameGrating; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameCombining;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameCombining { get { if (minigameCombining == null && Values != null) { minigameCombining = Values.GetEnumItem("f309fa332f6c1ee469592d70cf017a19") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameCombining; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameBaking;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameBaking { get { if (minigameBaking == null && Values != null) { minigameBaking = Values.GetEnumItem("18f894c449a1b2a41a5ae091a46a0c3a") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameBaking; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID recipeResults;
			/// <summary>
			/// The order of declarations here has no effect on lookup. RecipeResults sits between
			/// minigame entries, but each getter reaches its item only through its own key.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID RecipeResults { get { if (recipeResults == null && Values != null) { recipeResults = Values.GetEnumItem("0bd4a58d932f98544b26f8fd86e3c444") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return recipeResults; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameBoiling;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameBoiling { get { if (minigameBoiling == null && Values != null) { minigameBoiling = Values.GetEnumItem("e52b68060a195b5428581c6f00e2b8dc") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameBoiling; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigamePastaMaking;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigamePastaMaking { get { if (minigamePastaMaking == null && Values != null) { minigamePastaMaking = Values.GetEnumItem("464c4c3784dba22489ca95277ef776c2") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigamePastaMaking; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tablePlate;
			/// <summary>
			/// TablePlate, TableCenterPiece, TableOverview and TableFullView are four distinct
			/// close-up items with four distinct keys, even though they all relate to the table.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID TablePlate { get { if (tablePlate == null && Values != null) { tablePlate = Values.GetEnumItem("40bf02e498a90fe4ca227dc428cf7009") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return tablePlate; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tableCenterPiece;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID TableCenterPiece { get { if (tableCenterPiece == null && Values != null) { tableCenterPiece = Values.GetEnumItem("1e5768864ed17f548948a4987db7a693") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return tableCenterPiece; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tableOverview;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID TableOverview { get { if (tableOverview == null && Values != null) { tableOverview = Values.GetEnumItem("b84a27246f9f1734caf9458878803342") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return tableOverview; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tableFullView;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID TableFullView { get { if (tableFullView == null && Values != null) { tableFullView = Values.GetEnumItem("ad06181e48af0e44f8b673d1e08437f2") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return tableFullView; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameRefrigerating;
			/// <summary>
			/// A null here means the item key was not found in the loaded set, or the set itself is
			/// unavailable. The getter alone cannot tell these two cases apart.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameRefrigerating { get { if (minigameRefrigerating == null && Values != null) { minigameRefrigerating = Values.GetEnumItem("674687468ac49b040942c2b449fe3a83") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameRefrigerating; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameProcessing;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameProcessing { get { if (minigameProcessing == null && Values != null) { minigameProcessing = Values.GetEnumItem("a0a1eccc1a38ad040ace66ee955e888f") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameProcessing; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameStraining;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameStraining { get { if (minigameStraining == null && Values != null) { minigameStraining = Values.GetEnumItem("5e2b7fdd70a579f4f8b214d8c66b4ed0") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameStraining; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameChopping;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameChopping { get { if (minigameChopping == null && Values != null) { minigameChopping = Values.GetEnumItem("5f38358244eaa334e873deb7f75fe0ef") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameChopping; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameBlending;
			/// <summary>
			/// To add a close-up, declare a private static field of type SectionCloseUpID and a
			/// getter in this same null-check, Values-guard, GetEnumItem and cast pattern, using
			/// that item's registry key.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameBlending { get { if (minigameBlending == null && Values != null) { minigameBlending = Values.GetEnumItem("60a4d0c6c82c2354982c4848b53576db") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameBlending; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigamePeeling;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigamePeeling { get { if (minigamePeeling == null && Values != null) { minigamePeeling = Values.GetEnumItem("5a154a7893d6bea428bbeb0603bb4db2") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigamePeeling; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameWrapping;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameWrapping { get { if (minigameWrapping == null && Values != null) { minigameWrapping = Values.GetEnumItem("6774f07dcec450c41af58d4020f5dafc") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameWrapping; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameResting;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameResting { get { if (minigameResting == null && Values != null) { minigameResting = Values.GetEnumItem("8251f3d739a69b343b30043ff7ffb9f4") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameResting; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameWhisking;
			/// <summary>
			/// Last close-up entry. Nothing iterates these properties, so the full list of items is
			/// whatever Values holds, not what is declared in this class.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameWhisking { get { if (minigameWhisking == null && Values != null) { minigameWhisking = Values.GetEnumItem("d2d8d5dfda8ad7f499c027668b4d4c0b") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID; } return minigameWhisking; } }


		}

		/// <summary>
		/// Second nested group, for overview sections. It mirrors SectionCloseUpIDs but uses the
		/// SectionOverview enum types and its own set key.
		/// </summary>
		public static class SectionOverviewIDs
		{
			/// <summary>
			/// Separate cache for the overview set. It is not shared with the close-up set even
			/// though both classes name their field values.
			/// </summary>
			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewIDs values;
			/// <summary>
			/// Loads the overview enum set by its own key. The same retry-while-null behaviour
			/// applies as for the other two Values getters.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewIDs Values { get { if (values == null) { values = EnumRegistry.GetEnum("bbc507f0b78b1284ca69172f44bda068") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewIDs; } return values; } }

			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID slicing;
			/// <summary>
			/// Overview items are cast to SectionOverviewID. An item of the close-up type would
			/// fail this cast and leave the field null.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Slicing { get { if (slicing == null && Values != null) { slicing = Values.GetEnumItem("b47f1c52145b45a4393420b80f72d188") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return slicing; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID straining;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Straining { get { if (straining == null && Values != null) { straining = Values.GetEnumItem("0f16110018095e348a134800a2783228") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return straining; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID cabinet;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Cabinet { get { if (cabinet == null && Values != null) { cabinet = Values.GetEnumItem("bf37b0410a76fe645b2a6db2c6ccb733") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return cabinet; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID table;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Table { get { if (table == null && Values != null) { table = Values.GetEnumItem("5c3534f58b66e71438932984526f8578") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return table; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID door;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Door { get { if (door == null && Values != null) { door = Values.GetEnumItem("097133495a1a88343ae02f840d5e05b8") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return door; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID fridgeAndBase;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID FridgeAndBase { get { if (fridgeAndBase == null && Values != null) { fridgeAndBase = Values.GetEnumItem("0e0594eecc3c0fc4ab3917513132d189") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return fridgeAndBase; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID stove;
			/// <summary>
			/// This Stove is independent of SectionCloseUpIDs.Stove. It has a different key, a
			/// different type and a different static field, so loading one never fills the other.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Stove { get { if (stove == null && Values != null) { stove = Values.GetEnumItem("d05718498ff46ab4381b1b0b190e1dba") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return stove; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID blender;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Blender { get { if (blender == null && Values != null) { blender = Values.GetEnumItem("6390f4bf4ee009749b1465d031e44606") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return blender; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID mixing;
			/// <summary>
			/// Mixing has no close-up counterpart by name. The two groups do not need matching
			/// entries, because each getter stands alone.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Mixing { get { if (mixing == null && Values != null) { mixing = Values.GetEnumItem("e26aff9f213509e4f91a09d235f5a9e6") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return mixing; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID pastaMaking;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID PastaMaking { get { if (pastaMaking == null && Values != null) { pastaMaking = Values.GetEnumItem("27901958b59e56c4eaf7e7c418639f0a") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return pastaMaking; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID rolling;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Rolling { get { if (rolling == null && Values != null) { rolling = Values.GetEnumItem("041361644db521843a2d89c299514b96") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return rolling; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID combining;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Combining { get { if (combining == null && Values != null) { combining = Values.GetEnumItem("ff3bd782e62d28f41ba1a124ce0fd042") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return combining; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID grating;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Grating { get { if (grating == null && Values != null) { grating = Values.GetEnumItem("a22515893ad76c745a692f5c9a489125") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return grating; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID kneading;
			/// <summary>
			/// Kneading follows the guard order common to every item getter. The cache check runs
			/// first, so once filled, Values is not read again for this item.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Kneading { get { if (kneading == null && Values != null) { kneading = Values.GetEnumItem("0eca42f547cade5479004a68e53c4fba") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return kneading; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID processing;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Processing { get { if (processing == null && Values != null) { processing = Values.GetEnumItem("e33d97dbbe435f94c8f4709563dfef71") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return processing; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID wrapping;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Wrapping { get { if (wrapping == null && Values != null) { wrapping = Values.GetEnumItem("b8f039340a0a2bd4c9538316e28f18ed") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return wrapping; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID sorting;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Sorting { get { if (sorting == null && Values != null) { sorting = Values.GetEnumItem("7878b1d620c2340428be6d659383ab68") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return sorting; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID whisking;
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Whisking { get { if (whisking == null && Values != null) { whisking = Values.GetEnumItem("530852802c735ae478be649b951e68df") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return whisking; } }


			private static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID hall;
			/// <summary>
			/// Last overview entry. New overview sections follow this same field-plus-getter
			/// pattern, with the item's registry key in the GetEnumItem call.
			/// </summary>
			public static Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Hall { get { if (hall == null && Values != null) { hall = Values.GetEnumItem("34df0588431313841a2a11be7ca4c9c4") as Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID; } return hall; } }


		}
	}
}
