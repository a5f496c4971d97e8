/*
 * Gives code typed, lazily cached access to enums stored in EnumRegistry and to single items
 * inside them, and lets a LocationID instance find the scene Component registered for it. Each
 * nested static class pairs a Values property with item properties. Values fetches one enum from
 * EnumRegistry.GetEnum by its string key and casts it to that category's type. Each item property
 * calls GetEnumItem on that enum and casts the result. Results are kept in private static fields
 * after the first non-null lookup, and a null result is retried on the next read. At instance
 * level, Component resolves through LocatorService on first use, and Get<T>, GameObject and
 * Transform all read through it.
 */
using UnityEngine;
using System;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Jalribex.Gameplay.Locations
{
	/// <summary>
	/// LocationID is itself an EnumItem, so instances can come back from a GetEnumItem call, as the
	/// top-level properties and several nested classes here do. Beyond being an enum item, an
	/// instance can resolve to a scene Component through the locator service. The static members
	/// form a catalogue of keyed lookups. The instance members hold the per-item component cache.
	/// </summary>
	public class LocationID : EnumItem
	{
		// GENERATED NESTED CLASSES

		public static class IngredientSortingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Gameplay.Locations.Minigames.IngredientSorting.IngredientSortingLocationIDs values;
			/// <summary>
			/// Backing cache for SpotsController. It stays null until that getter gets a non-null
			/// item from the enum, and after that it is never reassigned in this file.
			/// </summary>
			private static Sara.Gameplay.Locations.Minigames.IngredientSorting.IngredientSortingLocationID spotsController;
			/// <summary>
			/// Reads the registry and stores the cast result. The cast is an explicit reference
			/// cast, so a registry object of another type throws InvalidCastException instead of
			/// yielding null. A null from the registry leaves the field null, and the next read
			/// calls GetEnum again.
			/// </summary>
			public static Sara.Gameplay.Locations.Minigames.IngredientSorting.IngredientSortingLocationIDs Values { get { if (values == null) values = (Sara.Gameplay.Locations.Minigames.IngredientSorting.IngredientSortingLocationIDs) EnumRegistry.GetEnum("312761c6f02084347850e43166f5ef23"); return values; } }
			/// <summary>
			/// Reads Values before calling GetEnumItem, so the enum loads on demand and no call
			/// order is required of callers. If Values is null, the getter returns null without
			/// asking for the item. If the item is missing, the field stays null and the lookup
			/// repeats on every read.
			/// </summary>
			public static Sara.Gameplay.Locations.Minigames.IngredientSorting.IngredientSortingLocationID SpotsController { get { if (spotsController == null && Values != null) spotsController = (Sara.Gameplay.Locations.Minigames.IngredientSorting.IngredientSortingLocationID) Values.GetEnumItem("3e3454a2798ebd0499cbdfb0f949bbf6"); return spotsController; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Groups the camera enums. This class's Values uses its own registry key, and each of the
		/// two nested classes uses its own key as well. Reading CameraIDs.Values therefore does not
		/// load SectionCloseUpIDs or SectionOverviewIDs, and loading either of them does not fill
		/// this cache.
		/// </summary>
		public static class CameraIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Gameplay.Locations.Camera.CameraIDs values;
			/// <summary>
			/// Only the enum object is exposed at this level. No items of CameraIDs are cached or
			/// reachable by name here, so callers who need one must query the returned enum
			/// themselves.
			/// </summary>
			public static Sara.Gameplay.Locations.Camera.CameraIDs Values { get { if (values == null) values = (Sara.Gameplay.Locations.Camera.CameraIDs) EnumRegistry.GetEnum("2962cb47ad97cb649a8eeeaf780fd8fa"); return values; } }
			// GENERATED INNER CLASS BODY END

			public static class SectionCloseUpIDs
			{
				// GENERATED INNER CLASS BODY BEGIN
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpIDs values;
				/// <summary>
				/// Each field in this block backs the property of the same name and starts null.
				/// Once a lookup succeeds, the value is reused for the rest of the run, because no
				/// code in this file clears it.
				/// </summary>
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID stove;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID sink;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID recipes;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tablet;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID dinnerTable;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID shoppingBag;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameStirring;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameKneading;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameIngredientSorting;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameSlicing;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameRolling;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameGrating;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameCombining;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameBaking;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID recipeResults;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameBoiling;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigamePastaMaking;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tablePlate;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tableCenterPiece;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tableOverview;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tableFullView;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameRefrigerating;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameProcessing;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameStraining;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameChopping;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameBlending;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigamePeeling;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameWrapping;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameResting;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID minigameWhisking;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tablePresentation1;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tablePresentation2;
				private static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID tablePresentationScore;
				/// <summary>
				/// Every item getter in this class goes through this property. If this key is
				/// missing from EnumRegistry, all of them return null, and each read of any of them
				/// calls GetEnum again until the enum appears.
				/// </summary>
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpIDs Values { get { if (values == null) values = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpIDs) EnumRegistry.GetEnum("0b58354f351ff4440bf8e1dd32f185cb"); return values; } }
				/// <summary>
				/// This Stove is looked up with its own key inside the close-up enum and cached in
				/// its own field. That lookup and cache are separate from the Stove properties in
				/// SectionOverviewIDs, EnvironmentButtonIDs and EquipmentIDs, even though the names
				/// match.
				/// </summary>
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID Stove { get { if (stove == null && Values != null) stove = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("51647067d1eff7a46b7ca1b7154c9d99"); return stove; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID Sink { get { if (sink == null && Values != null) sink = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("b210a3c7d290c0144949db566faa9dc9"); return sink; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID Recipes { get { if (recipes == null && Values != null) recipes = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("969ef3f7ef96545429de47a05e28fa94"); return recipes; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID Tablet { get { if (tablet == null && Values != null) tablet = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("4e6fea25a393e144e9ef6d70383ad6b0"); return tablet; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID DinnerTable { get { if (dinnerTable == null && Values != null) dinnerTable = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("cf785af8a20b8da46a13bab82e3cbfdb"); return dinnerTable; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID ShoppingBag { get { if (shoppingBag == null && Values != null) shoppingBag = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("c3bdd6e8b52b72d44b091b1b06ba9346"); return shoppingBag; } }
				/// <summary>
				/// The minigame entries follow the same lazy pattern. Adding a new one needs a
				/// private field and a getter that both tests and assigns that same field. If the
				/// getter tests one field and assigns another, it misses the cache and calls
				/// GetEnumItem on every read.
				/// </summary>
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameStirring { get { if (minigameStirring == null && Values != null) minigameStirring = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("653b92ddff8a1144293e662d4469e52b"); return minigameStirring; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameKneading { get { if (minigameKneading == null && Values != null) minigameKneading = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("76b53cf2d55a922418271a28c1dcf29a"); return minigameKneading; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameIngredientSorting { get { if (minigameIngredientSorting == null && Values != null) minigameIngredientSorting = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("5ce474bb269281c4d9435c3791f69f50"); return minigameIngredientSorting; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameSlicing { get { if (minigameSlicing == null && Values != null) minigameSlicing = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("4d45cb28c44b7c64a9c9e95d3ac263ad"); return minigameSlicing; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameRolling { get { if (minigameRolling == null && Values != null) minigameRolling = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("35056463055e78644b09906b03d62ec5"); return minigameRolling; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameGrating { get { if (minigameGrating == null && Values != null) minigameGrating = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("d0716a8dbf82c4741acf74c6cc73e9fb"); return minigameGrating; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameCombining { get { if (minigameCombining == null && Values != null) minigameCombining = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("f309fa332f6c1ee469592d70cf017a19"); return minigameCombining; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameBaking { get { if (minigameBaking == null && Values != null) minigameBaking = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("18f894c449a1b2a41a5ae091a46a0c3a"); return minigameBaking; } }
				/// <summary>
				/// RecipeResults sits among the minigame entries but is an ordinary item of the
				/// same enum. Its position in the class has no effect, because each getter resolves
				/// only by its own key.
				/// </summary>
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID RecipeResults { get { if (recipeResults == null && Values != null) recipeResults = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("0bd4a58d932f98544b26f8fd86e3c444"); return recipeResults; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameBoiling { get { if (minigameBoiling == null && Values != null) minigameBoiling = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("e52b68060a195b5428581c6f00e2b8dc"); return minigameBoiling; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigamePastaMaking { get { if (minigamePastaMaking == null && Values != null) minigamePastaMaking = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("464c4c3784dba22489ca95277ef776c2"); return minigamePastaMaking; } }
				/// <summary>
				/// The table entries (plate, center piece, overview, full view and the presentation
				/// items) are separate items of one enum. This code enforces no order or relation
				/// between them, so a caller's choice of property alone decides which item it gets.
				/// </summary>
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID TablePlate { get { if (tablePlate == null && Values != null) tablePlate = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("40bf02e498a90fe4ca227dc428cf7009"); return tablePlate; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID TableCenterPiece { get { if (tableCenterPiece == null && Values != null) tableCenterPiece = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("1e5768864ed17f548948a4987db7a693"); return tableCenterPiece; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID TableOverview { get { if (tableOverview == null && Values != null) tableOverview = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("b84a27246f9f1734caf9458878803342"); return tableOverview; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID TableFullView { get { if (tableFullView == null && Values != null) tableFullView = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("ad06181e48af0e44f8b673d1e08437f2"); return tableFullView; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameRefrigerating { get { if (minigameRefrigerating == null && Values != null) minigameRefrigerating = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("674687468ac49b040942c2b449fe3a83"); return minigameRefrigerating; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameProcessing { get { if (minigameProcessing == null && Values != null) minigameProcessing = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("a0a1eccc1a38ad040ace66ee955e888f"); return minigameProcessing; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameStraining { get { if (minigameStraining == null && Values != null) minigameStraining = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("5e2b7fdd70a579f4f8b214d8c66b4ed0"); return minigameStraining; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameChopping { get { if (minigameChopping == null && Values != null) minigameChopping = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("5f38358244eaa334e873deb7f75fe0ef"); return minigameChopping; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameBlending { get { if (minigameBlending == null && Values != null) minigameBlending = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("60a4d0c6c82c2354982c4848b53576db"); return minigameBlending; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigamePeeling { get { if (minigamePeeling == null && Values != null) minigamePeeling = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("5a154a7893d6bea428bbeb0603bb4db2"); return minigamePeeling; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameWrapping { get { if (minigameWrapping == null && Values != null) minigameWrapping = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("6774f07dcec450c41af58d4020f5dafc"); return minigameWrapping; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameResting { get { if (minigameResting == null && Values != null) minigameResting = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("8251f3d739a69b343b30043ff7ffb9f4"); return minigameResting; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID MinigameWhisking { get { if (minigameWhisking == null && Values != null) minigameWhisking = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("d2d8d5dfda8ad7f499c027668b4d4c0b"); return minigameWhisking; } }
				/// <summary>
				/// TablePresentation1, TablePresentation2 and TablePresentationScore differ only by
				/// their registry keys. The numeric suffix in the names has no effect in this code.
				/// </summary>
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID TablePresentation1 { get { if (tablePresentation1 == null && Values != null) tablePresentation1 = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("526714d1142588444ad90446daf61c79"); return tablePresentation1; } }
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID TablePresentation2 { get { if (tablePresentation2 == null && Values != null) tablePresentation2 = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("ec1b88e8f65fde14e8404b53190591bb"); return tablePresentation2; } }
				/// <summary>
				/// Like every getter in this class, it yields null rather than throwing when either
				/// the enum or this item is absent from the registry. Callers must check the result
				/// before using it.
				/// </summary>
				public static Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID TablePresentationScore { get { if (tablePresentationScore == null && Values != null) tablePresentationScore = (Sara.Gameplay.Locations.Camera.SectionCloseUp.SectionCloseUpID) Values.GetEnumItem("cad0791f753d8934597c3ba76f681f0d"); return tablePresentationScore; } }
				// GENERATED INNER CLASS BODY END
			}

			/// <summary>
			/// Overview camera sections, kept apart from the close-up set. The class has its own
			/// registry key and its own caches, so an overview item and a close-up item with the
			/// same property name, such as Stove, come from different enums.
			/// </summary>
			public static class SectionOverviewIDs
			{
				// GENERATED INNER CLASS BODY BEGIN
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewIDs values;
				/// <summary>
				/// Backing caches for the overview items. Each is filled only by the getter of the
				/// matching name and only when GetEnumItem returns something non-null.
				/// </summary>
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID slicing;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID straining;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID cabinet;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID table;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID door;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID fridgeAndBase;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID stove;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID blender;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID mixing;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID pastaMaking;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID rolling;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID combining;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID grating;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID kneading;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID processing;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID wrapping;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID sorting;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID whisking;
				private static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID hall;
				/// <summary>
				/// Cast to the overview enum type. If the registry returns a close-up or other enum
				/// under this key, the cast throws here, on first access, rather than failing later
				/// inside an item getter.
				/// </summary>
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewIDs Values { get { if (values == null) values = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewIDs) EnumRegistry.GetEnum("bbc507f0b78b1284ca69172f44bda068"); return values; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Slicing { get { if (slicing == null && Values != null) slicing = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("b47f1c52145b45a4393420b80f72d188"); return slicing; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Straining { get { if (straining == null && Values != null) straining = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("0f16110018095e348a134800a2783228"); return straining; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Cabinet { get { if (cabinet == null && Values != null) cabinet = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("bf37b0410a76fe645b2a6db2c6ccb733"); return cabinet; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Table { get { if (table == null && Values != null) table = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("5c3534f58b66e71438932984526f8578"); return table; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Door { get { if (door == null && Values != null) door = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("097133495a1a88343ae02f840d5e05b8"); return door; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID FridgeAndBase { get { if (fridgeAndBase == null && Values != null) fridgeAndBase = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("0e0594eecc3c0fc4ab3917513132d189"); return fridgeAndBase; } }
				/// <summary>
				/// A separate cache and key from the close-up Stove. Reading one never fills the
				/// other, so code that needs both triggers two item lookups.
				/// </summary>
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Stove { get { if (stove == null && Values != null) stove = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("d05718498ff46ab4381b1b0b190e1dba"); return stove; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Blender { get { if (blender == null && Values != null) blender = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("6390f4bf4ee009749b1465d031e44606"); return blender; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Mixing { get { if (mixing == null && Values != null) mixing = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("e26aff9f213509e4f91a09d235f5a9e6"); return mixing; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID PastaMaking { get { if (pastaMaking == null && Values != null) pastaMaking = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("27901958b59e56c4eaf7e7c418639f0a"); return pastaMaking; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Rolling { get { if (rolling == null && Values != null) rolling = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("041361644db521843a2d89c299514b96"); return rolling; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Combining { get { if (combining == null && Values != null) combining = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("ff3bd782e62d28f41ba1a124ce0fd042"); return combining; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Grating { get { if (grating == null && Values != null) grating = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("a22515893ad76c745a692f5c9a489125"); return grating; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Kneading { get { if (kneading == null && Values != null) kneading = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("0eca42f547cade5479004a68e53c4fba"); return kneading; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Processing { get { if (processing == null && Values != null) processing = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("e33d97dbbe435f94c8f4709563dfef71"); return processing; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Wrapping { get { if (wrapping == null && Values != null) wrapping = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("b8f039340a0a2bd4c9538316e28f18ed"); return wrapping; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Sorting { get { if (sorting == null && Values != null) sorting = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("7878b1d620c2340428be6d659383ab68"); return sorting; } }
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Whisking { get { if (whisking == null && Values != null) whisking = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("530852802c735ae478be649b951e68df"); return whisking; } }
				/// <summary>
				/// Hall, like every overview item, depends on Values succeeding first. With no
				/// overview enum registered, it returns null on each read without reaching
				/// GetEnumItem.
				/// </summary>
				public static Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID Hall { get { if (hall == null && Values != null) hall = (Sara.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID) Values.GetEnumItem("34df0588431313841a2a11be7ca4c9c4"); return hall; } }
				// GENERATED INNER CLASS BODY END
			}

		}

		/// <summary>
		/// Location items of one character category, looked up inside this class's own enum. The
		/// Table and Tablet properties here use different keys and caches from the same-named
		/// properties in the camera, button and equipment classes.
		/// </summary>
		public static class SaraLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationIDs values;
			/// <summary>
			/// One backing field per property below. Each stays null until its own getter succeeds.
			/// </summary>
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID cabinet;
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID fridge;
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID workArea;
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID intro;
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID tablet;
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID afterDinnerParty;
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID ingredientSorting;
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID phoneIntroduction;
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID mixer;
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID choppingSlicing;
			private static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID table;
			/// <summary>
			/// The item getters below rely on this property for the enum. A failed cast here
			/// surfaces as an exception from whichever item property is read first.
			/// </summary>
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationIDs Values { get { if (values == null) values = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationIDs) EnumRegistry.GetEnum("feecb224fe72f5a4f835abc7955f7867"); return values; } }
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID Cabinet { get { if (cabinet == null && Values != null) cabinet = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationID) Values.GetEnumItem("21b43a3467a57d645ae1234b5ea8d972"); return cabinet; } }
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID Fridge { get { if (fridge == null && Values != null) fridge = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationID) Values.GetEnumItem("8d54de108d0f2d64ebda4865e5f327b3"); return fridge; } }
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID WorkArea { get { if (workArea == null && Values != null) workArea = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationID) Values.GetEnumItem("8e5a25f64f38731488fce75a0525e20a"); return workArea; } }
			/// <summary>
			/// Intro is an ordinary item lookup. Nothing in this file ties its use to game start or
			/// to any ordering relative to the other items.
			/// </summary>
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID Intro { get { if (intro == null && Values != null) intro = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationID) Values.GetEnumItem("b6af43e70e34bf44c9e5d767dccf7815"); return intro; } }
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID Tablet { get { if (tablet == null && Values != null) tablet = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationID) Values.GetEnumItem("bc912b68a59e43f42a065fb032161680"); return tablet; } }
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID AfterDinnerParty { get { if (afterDinnerParty == null && Values != null) afterDinnerParty = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationID) Values.GetEnumItem("9530ec7e9aa5be74389cf8c551ccbc2e"); return afterDinnerParty; } }
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID IngredientSorting { get { if (ingredientSorting == null && Values != null) ingredientSorting = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationID) Values.GetEnumItem("48e269e955309484eb38caa9c3d0ea46"); return ingredientSorting; } }
			/// <summary>
			/// PhoneIntroduction is a separate item from Intro, with its own key and cache. Reading
			/// one does not load the other.
			/// </summary>
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID PhoneIntroduction { get { if (phoneIntroduction == null && Values != null) phoneIntroduction = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationID) Values.GetEnumItem("220aafdec276b3643aaf8033bfa83eeb"); return phoneIntroduction; } }
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID Mixer { get { if (mixer == null && Values != null) mixer = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationID) Values.GetEnumItem("096e5be7098d445409d03f967c150159"); return mixer; } }
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID ChoppingSlicing { get { if (choppingSlicing == null && Values != null) choppingSlicing = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationID) Values.GetEnumItem("69aebe959ac3a3746a10721f1d1a7e99"); return choppingSlicing; } }
			/// <summary>
			/// Last of this category's items. As with the others, a missing entry gives null on
			/// every read, and each of those reads repeats the GetEnumItem call.
			/// </summary>
			public static Sara.Gameplay.Locations.Characters.Sara.SaraLocationID Table { get { if (table == null && Values != null) table = (Sara.Gameplay.Locations.Characters.Sara.SaraLocationID) Values.GetEnumItem("b0f406451c8907f49afe6e73446e0437"); return table; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Single-item class for the rolling minigame's location enum. Its layout matches the other
		/// single-item classes: one enum cache and one item cache.
		/// </summary>
		public static class RollingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Gameplay.Locations.Minigames.Rolling.RollingLocationIDs values;
			/// <summary>
			/// Cache for DoughLocation. It is filled on the first successful read and returned
			/// directly afterwards.
			/// </summary>
			private static Sara.Gameplay.Locations.Minigames.Rolling.RollingLocationID doughLocation;
			/// <summary>
			/// Separate key from every other class here, so loading this enum has no effect on any
			/// other category's cache.
			/// </summary>
			public static Sara.Gameplay.Locations.Minigames.Rolling.RollingLocationIDs Values { get { if (values == null) values = (Sara.Gameplay.Locations.Minigames.Rolling.RollingLocationIDs) EnumRegistry.GetEnum("e88b92a2e9faca84f81d948f2720d9c8"); return values; } }
			/// <summary>
			/// Returns null without throwing if either the rolling enum or this item is missing.
			/// </summary>
			public static Sara.Gameplay.Locations.Minigames.Rolling.RollingLocationID DoughLocation { get { if (doughLocation == null && Values != null) doughLocation = (Sara.Gameplay.Locations.Minigames.Rolling.RollingLocationID) Values.GetEnumItem("d3b3b2853fd84a641b221d87949ced26"); return doughLocation; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Holds the grating minigame's enum and its one area item, using the same lazy two-step
		/// lookup as the other categories.
		/// </summary>
		public static class GratingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Gameplay.Locations.Minigames.Grating.GratingLocationIDs values;
			private static Sara.Gameplay.Locations.Minigames.Grating.GratingLocationID gratingArea;
			/// <summary>
			/// Loads the grating enum on first read. A null result is not cached, so later reads
			/// try again.
			/// </summary>
			public static Sara.Gameplay.Locations.Minigames.Grating.GratingLocationIDs Values { get { if (values == null) values = (Sara.Gameplay.Locations.Minigames.Grating.GratingLocationIDs) EnumRegistry.GetEnum("50eea92b5b5a9514ebf1bd0e0af6f9d5"); return values; } }
			/// <summary>
			/// Calls Values, then GetEnumItem. Only a non-null item is stored.
			/// </summary>
			public static Sara.Gameplay.Locations.Minigames.Grating.GratingLocationID GratingArea { get { if (gratingArea == null && Values != null) gratingArea = (Sara.Gameplay.Locations.Minigames.Grating.GratingLocationID) Values.GetEnumItem("2a37105087b35a7439cea8fb1fcbf7b4"); return gratingArea; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// These types come from a namespace without the Gameplay segment, as in
		/// BoilingLocationIDs. The fully qualified names here must match wherever those types are
		/// declared, or this file will not compile.
		/// </summary>
		public static class BakingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Locations.Minigames.Baking.BakingLocationIDs values;
			private static Sara.Locations.Minigames.Baking.BakingLocationID ovenProductSpawn;
			/// <summary>
			/// Explicit cast to the baking enum type. A mismatched registry entry throws
			/// InvalidCastException on first read.
			/// </summary>
			public static Sara.Locations.Minigames.Baking.BakingLocationIDs Values { get { if (values == null) values = (Sara.Locations.Minigames.Baking.BakingLocationIDs) EnumRegistry.GetEnum("fbdde71a034ca794da016790d5a2cfb9"); return values; } }
			/// <summary>
			/// Cache for the baking spawn item. It is filled once and returned directly on later
			/// reads.
			/// </summary>
			public static Sara.Locations.Minigames.Baking.BakingLocationID OvenProductSpawn { get { if (ovenProductSpawn == null && Values != null) ovenProductSpawn = (Sara.Locations.Minigames.Baking.BakingLocationID) Values.GetEnumItem("a03e842754e1f004f9aee2a0c92729e5"); return ovenProductSpawn; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Two items of one combining enum. Each has its own cache, so reading ComposePosition does
		/// not fill MoveOutPosition, but both share the one Values lookup.
		/// </summary>
		public static class CombiningLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Gameplay.Locations.Minigames.Combining.CombiningLocationIDs values;
			private static Sara.Gameplay.Locations.Minigames.Combining.CombiningLocationID composePosition;
			private static Sara.Gameplay.Locations.Minigames.Combining.CombiningLocationID moveOutPosition;
			/// <summary>
			/// Shared by both item getters below. Whichever of them is read first loads the enum
			/// for the other.
			/// </summary>
			public static Sara.Gameplay.Locations.Minigames.Combining.CombiningLocationIDs Values { get { if (values == null) values = (Sara.Gameplay.Locations.Minigames.Combining.CombiningLocationIDs) EnumRegistry.GetEnum("7baea374e659d824daf3c758fb9f9bc1"); return values; } }
			/// <summary>
			/// Compose position lookup. If this item is missing, it returns null while
			/// MoveOutPosition may still resolve, because each item is checked on its own.
			/// </summary>
			public static Sara.Gameplay.Locations.Minigames.Combining.CombiningLocationID ComposePosition { get { if (composePosition == null && Values != null) composePosition = (Sara.Gameplay.Locations.Minigames.Combining.CombiningLocationID) Values.GetEnumItem("15a7c3126a2128d47826bf7594146fb7"); return composePosition; } }
			/// <summary>
			/// Independent of ComposePosition apart from the shared enum. Its null case repeats on
			/// each read, just like the other getters.
			/// </summary>
			public static Sara.Gameplay.Locations.Minigames.Combining.CombiningLocationID MoveOutPosition { get { if (moveOutPosition == null && Values != null) moveOutPosition = (Sara.Gameplay.Locations.Minigames.Combining.CombiningLocationID) Values.GetEnumItem("3ee247da4b1d445408ab18ba0e32b7d8"); return moveOutPosition; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Boiling category. Like BakingLocationIDs, its types use the shorter namespace path.
		/// </summary>
		public static class BoilingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Locations.Minigames.Boiling.BoilingLocationIDs values;
			private static Sara.Locations.Minigames.Boiling.BoilingLocationID stoveDishSpawn;
			/// <summary>
			/// Loads and caches the boiling enum on first successful read.
			/// </summary>
			public static Sara.Locations.Minigames.Boiling.BoilingLocationIDs Values { get { if (values == null) values = (Sara.Locations.Minigames.Boiling.BoilingLocationIDs) EnumRegistry.GetEnum("f22c16d4ad3f09a44a31e7aded9e82d4"); return values; } }
			/// <summary>
			/// Dish spawn item. It returns null, not an exception, when the enum or item is absent.
			/// </summary>
			public static Sara.Locations.Minigames.Boiling.BoilingLocationID StoveDishSpawn { get { if (stoveDishSpawn == null && Values != null) stoveDishSpawn = (Sara.Locations.Minigames.Boiling.BoilingLocationID) Values.GetEnumItem("aa59b27b87c338843a65757c67e9fb20"); return stoveDishSpawn; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Button identifiers for kitchen areas. Many names here repeat those in
		/// SectionOverviewIDs, but each is a separate item in a separate enum, looked up with its
		/// own key.
		/// </summary>
		public static class EnvironmentButtonIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonIDs values;
			/// <summary>
			/// Backing fields, one per button property. Each is null until its getter succeeds.
			/// </summary>
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID stove;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID slicing;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID blender;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID mixing;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID pastaMaking;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID rolling;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID combining;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID straining;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID grating;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID kneading;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID oven;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID sorting;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID refrigerating;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID processing;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID wrapping;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID resting;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID whisking;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID table;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID inventory;
			private static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID door;
			/// <summary>
			/// Every button getter depends on this single enum lookup. If it fails, all of them
			/// return null, and each read retries GetEnum.
			/// </summary>
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonIDs Values { get { if (values == null) values = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonIDs) EnumRegistry.GetEnum("cab49c8584978a041b6a30946bca6c1e"); return values; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Stove { get { if (stove == null && Values != null) stove = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("1c8bf0ec959f9c74d9bf64138d9f405c"); return stove; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Slicing { get { if (slicing == null && Values != null) slicing = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("1182fe283da276a488e98f24b2595755"); return slicing; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Blender { get { if (blender == null && Values != null) blender = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("b66d68805ccf31741b63a282b3204cb2"); return blender; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Mixing { get { if (mixing == null && Values != null) mixing = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("66a97a0d9492a9548a5e6bee6815b2f0"); return mixing; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID PastaMaking { get { if (pastaMaking == null && Values != null) pastaMaking = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("1d6996a275eeaba478ec02210a1bd599"); return pastaMaking; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Rolling { get { if (rolling == null && Values != null) rolling = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("b0448f49064b50b448d3db0342364331"); return rolling; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Combining { get { if (combining == null && Values != null) combining = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("22807638a27f15445b642c383d263ba1"); return combining; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Straining { get { if (straining == null && Values != null) straining = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("f04d1c4174066e942bf13e1955baec76"); return straining; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Grating { get { if (grating == null && Values != null) grating = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("8d90acdf606fc40448561e236792dd6b"); return grating; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Kneading { get { if (kneading == null && Values != null) kneading = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("edc3120beb2bb974b898aa59ea13dcdb"); return kneading; } }
			/// <summary>
			/// Oven has a button entry here but no entry in SectionOverviewIDs. Code that maps
			/// buttons to overview cameras by name cannot assume a match for every item.
			/// </summary>
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Oven { get { if (oven == null && Values != null) oven = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("443893d5edec2dd4fb34a3c71617575b"); return oven; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Sorting { get { if (sorting == null && Values != null) sorting = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("850269812e26d7c499078adbb61aef1f"); return sorting; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Refrigerating { get { if (refrigerating == null && Values != null) refrigerating = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("e55ea05def2f1834ea79a3fee5eee353"); return refrigerating; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Processing { get { if (processing == null && Values != null) processing = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("0201c27b1c70de04ca130dd83f545aa5"); return processing; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Wrapping { get { if (wrapping == null && Values != null) wrapping = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("bc690be08b0bbba46ad3861209dd4eb0"); return wrapping; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Resting { get { if (resting == null && Values != null) resting = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("c502b8f1c3392104882cd349e1d846b1"); return resting; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Whisking { get { if (whisking == null && Values != null) whisking = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("e5d3618e9f59f0648b21d7ae8778584a"); return whisking; } }
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Table { get { if (table == null && Values != null) table = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("6691d2f2988182442b0208f475ae9b04"); return table; } }
			/// <summary>
			/// Inventory has no matching overview or close-up item in this file. It is an ordinary
			/// item lookup in the button enum.
			/// </summary>
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Inventory { get { if (inventory == null && Values != null) inventory = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("acb0b54e1b0d1d946a97711a56f965d4"); return inventory; } }
			/// <summary>
			/// Door also exists as an overview camera item. The two are looked up and cached
			/// separately.
			/// </summary>
			public static Sara.Gameplay.Locations.Buttons.EnvironmentButtonID Door { get { if (door == null && Values != null) door = (Sara.Gameplay.Locations.Buttons.EnvironmentButtonID) Values.GetEnumItem("6058f9e99a041024fb5a8b4732e755d7"); return door; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Uses LocationIDs and LocationID, the types defined in this file, so its items carry the
		/// instance members below (Get&lt;T&gt;, GameObject, Transform) and can resolve to scene
		/// components directly.
		/// </summary>
		public static class DinnerPartyLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static LocationIDs values;
			private static LocationID visuals;
			private static LocationID light;
			/// <summary>
			/// Cast to the same container type as the outer Values, but read under its own key and
			/// kept in its own static field. It does not share a cache with the top-level Values.
			/// </summary>
			public static LocationIDs Values { get { if (values == null) values = (LocationIDs) EnumRegistry.GetEnum("b9049665ef2816a4a98fc7fb818d0b17"); return values; } }
			/// <summary>
			/// Result is a LocationID, so a caller can go straight on to Visuals.GameObject. That
			/// call throws if this property returned null.
			/// </summary>
			public static LocationID Visuals { get { if (visuals == null && Values != null) visuals = (LocationID) Values.GetEnumItem("2485a884cdff2244e87646e302dd2df9"); return visuals; } }
			/// <summary>
			/// Separate item and cache from Visuals. Either can be present without the other.
			/// </summary>
			public static LocationID Light { get { if (light == null && Values != null) light = (LocationID) Values.GetEnumItem("e59eec3c5abf3814698549229a1e9192"); return light; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Refrigerating locations, typed as the LocationID defined here, with one product spawn
		/// item.
		/// </summary>
		public static class RefrigeratingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static LocationIDs values;
			private static LocationID fridgeProductSpawn;
			public static LocationIDs Values { get { if (values == null) values = (LocationIDs) EnumRegistry.GetEnum("someguid1234"); return values; } }
			/// <summary>
			/// Fridge spawn item. It returns null whenever Values does.
			/// </summary>
			public static LocationID FridgeProductSpawn { get { if (fridgeProductSpawn == null && Values != null) fridgeProductSpawn = (LocationID) Values.GetEnumItem("4e44e8ae4a3e9d747bc5c8415229476c"); return fridgeProductSpawn; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Exposes only the snapshot enum. No named items are cached, so any item access has to go
		/// through the returned enum's own methods.
		/// </summary>
		public static class SnapshotLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Snapshots.SnapshotIDs values;
			/// <summary>
			/// Cast to the snapshot enum type. A null from the registry leaves the field null and
			/// repeats the lookup on each read.
			/// </summary>
			public static Sara.Snapshots.SnapshotIDs Values { get { if (values == null) values = (Sara.Snapshots.SnapshotIDs) EnumRegistry.GetEnum("515c6a15cdf2b5a4aa13013db993f62b"); return values; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Camera positions for snapshots, with separate cutting-area, product, card and table
		/// items in one enum.
		/// </summary>
		public static class SnapshotCameraLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Snapshots.Camera.SnapshotCameraLocationIDs values;
			/// <summary>
			/// Backing caches for the snapshot camera items. Each is written only by its own
			/// getter.
			/// </summary>
			private static Sara.Snapshots.Camera.SnapshotCameraLocationID cuttingArea1;
			private static Sara.Snapshots.Camera.SnapshotCameraLocationID cuttingArea2;
			private static Sara.Snapshots.Camera.SnapshotCameraLocationID cuttingArea3;
			private static Sara.Snapshots.Camera.SnapshotCameraLocationID cuttingAreaRecipeDetails;
			private static Sara.Snapshots.Camera.SnapshotCameraLocationID productDisplay;
			private static Sara.Snapshots.Camera.SnapshotCameraLocationID cardCanvas;
			private static Sara.Snapshots.Camera.SnapshotCameraLocationID tableView;
			/// <summary>
			/// Shared enum for all snapshot camera items. If it fails, every item below returns
			/// null.
			/// </summary>
			public static Sara.Snapshots.Camera.SnapshotCameraLocationIDs Values { get { if (values == null) values = (Sara.Snapshots.Camera.SnapshotCameraLocationIDs) EnumRegistry.GetEnum("26f67d1ae4017d1458a8a31d2bc339bf"); return values; } }
			/// <summary>
			/// CuttingArea1, CuttingArea2 and CuttingArea3 differ only by key. The digit in the
			/// name has no effect in this code.
			/// </summary>
			public static Sara.Snapshots.Camera.SnapshotCameraLocationID CuttingArea1 { get { if (cuttingArea1 == null && Values != null) cuttingArea1 = (Sara.Snapshots.Camera.SnapshotCameraLocationID) Values.GetEnumItem("75504532fafe9c3468ce01e8af7cc991"); return cuttingArea1; } }
			public static Sara.Snapshots.Camera.SnapshotCameraLocationID CuttingArea2 { get { if (cuttingArea2 == null && Values != null) cuttingArea2 = (Sara.Snapshots.Camera.SnapshotCameraLocationID) Values.GetEnumItem("48da1f7be22ca18449115ae56ba216f3"); return cuttingArea2; } }
			public static Sara.Snapshots.Camera.SnapshotCameraLocationID CuttingArea3 { get { if (cuttingArea3 == null && Values != null) cuttingArea3 = (Sara.Snapshots.Camera.SnapshotCameraLocationID) Values.GetEnumItem("dcfcadb366eace548a5a6fd98af5fa69"); return cuttingArea3; } }
			/// <summary>
			/// Recipe-details view of the cutting area. It is a fourth separate item, not derived
			/// from the numbered ones.
			/// </summary>
			public static Sara.Snapshots.Camera.SnapshotCameraLocationID CuttingAreaRecipeDetails { get { if (cuttingAreaRecipeDetails == null && Values != null) cuttingAreaRecipeDetails = (Sara.Snapshots.Camera.SnapshotCameraLocationID) Values.GetEnumItem("4fae8741e5b916449b53a03dc93ca2e3"); return cuttingAreaRecipeDetails; } }
			public static Sara.Snapshots.Camera.SnapshotCameraLocationID ProductDisplay { get { if (productDisplay == null && Values != null) productDisplay = (Sara.Snapshots.Camera.SnapshotCameraLocationID) Values.GetEnumItem("7c13ac781d065a64d8393d6eba7b21c2"); return productDisplay; } }
			public static Sara.Snapshots.Camera.SnapshotCameraLocationID CardCanvas { get { if (cardCanvas == null && Values != null) cardCanvas = (Sara.Snapshots.Camera.SnapshotCameraLocationID) Values.GetEnumItem("28f782960d236f249924643381984e5d"); return cardCanvas; } }
			/// <summary>
			/// Last snapshot camera item. A missing entry gives null, and each read repeats
			/// GetEnumItem.
			/// </summary>
			public static Sara.Snapshots.Camera.SnapshotCameraLocationID TableView { get { if (tableView == null && Values != null) tableView = (Sara.Snapshots.Camera.SnapshotCameraLocationID) Values.GetEnumItem("100b3f20fb6b8df49833573b59e5ae57"); return tableView; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Single-area category typed as LocationID. The same shape is used by the chopping,
		/// straining, peeling, slicing and kneading classes below.
		/// </summary>
		public static class WrappingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static LocationIDs values;
			private static LocationID wrappingArea;
			public static LocationIDs Values { get { if (values == null) values = (LocationIDs) EnumRegistry.GetEnum("3fddd3663c60dc14e8dd4e40868c774a"); return values; } }
			/// <summary>
			/// Wrapping area item. Being a LocationID, it can be resolved to a component through
			/// its instance members once it is non-null.
			/// </summary>
			public static LocationID WrappingArea { get { if (wrappingArea == null && Values != null) wrappingArea = (LocationID) Values.GetEnumItem("4c3058532a80f6443b321ddea78c1eb2"); return wrappingArea; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Chopping area. It uses its own key and cache, separate from the chopping close-up
		/// camera.
		/// </summary>
		public static class ChoppingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static LocationIDs values;
			private static LocationID choppingArea;
			public static LocationIDs Values { get { if (values == null) values = (LocationIDs) EnumRegistry.GetEnum("bce721d0962a67a48b0f066a5b2e4a3f"); return values; } }
			/// <summary>
			/// Returns null if the chopping enum or item is not registered.
			/// </summary>
			public static LocationID ChoppingArea { get { if (choppingArea == null && Values != null) choppingArea = (LocationID) Values.GetEnumItem("65db744667d50d14993f396f89f62706"); return choppingArea; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Straining area, in the same single-item shape.
		/// </summary>
		public static class StrainingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static LocationIDs values;
			private static LocationID strainingArea;
			public static LocationIDs Values { get { if (values == null) values = (LocationIDs) EnumRegistry.GetEnum("eafe3129ae5ae15429f1c3a0b0d494ad"); return values; } }
			/// <summary>
			/// Straining item lookup. It is cached only after a non-null result.
			/// </summary>
			public static LocationID StrainingArea { get { if (strainingArea == null && Values != null) strainingArea = (LocationID) Values.GetEnumItem("9a3f1108666d44f408276fd4e424a5b7"); return strainingArea; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Peeling area. The class has no related button entry in EnvironmentButtonIDs, only a
		/// close-up camera item.
		/// </summary>
		public static class PeelingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static LocationIDs values;
			private static LocationID peelingArea;
			public static LocationIDs Values { get { if (values == null) values = (LocationIDs) EnumRegistry.GetEnum("535555f7975924f4c81b0a0160c80d0f"); return values; } }
			/// <summary>
			/// Peeling item. It returns null on a missing enum without calling GetEnumItem.
			/// </summary>
			public static LocationID PeelingArea { get { if (peelingArea == null && Values != null) peelingArea = (LocationID) Values.GetEnumItem("829ea699239c50c45bff8cf560e7fce0"); return peelingArea; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Slicing area, separate from the slicing camera and button items.
		/// </summary>
		public static class SlicingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static LocationIDs values;
			private static LocationID slicingArea;
			public static LocationIDs Values { get { if (values == null) values = (LocationIDs) EnumRegistry.GetEnum("ef16742efeb99e8499b319d779294ff9"); return values; } }
			/// <summary>
			/// Slicing item, cached in its own static field.
			/// </summary>
			public static LocationID SlicingArea { get { if (slicingArea == null && Values != null) slicingArea = (LocationID) Values.GetEnumItem("f4910d00c2054d249b197c54f049af2a"); return slicingArea; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Kneading area location, in the same single-item shape.
		/// </summary>
		public static class KneadingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static LocationIDs values;
			private static LocationID kneadingArea;
			public static LocationIDs Values { get { if (values == null) values = (LocationIDs) EnumRegistry.GetEnum("cba0749b7dd669c4580ef49e8e570c1d"); return values; } }
			/// <summary>
			/// Kneading item. The null case repeats the lookup on every read.
			/// </summary>
			public static LocationID KneadingArea { get { if (kneadingArea == null && Values != null) kneadingArea = (LocationID) Values.GetEnumItem("71e640f060f35ea4e93e504da06a3249"); return kneadingArea; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Kitchen equipment enum. Names such as Stove, Oven, Blender and Tablet reuse those from
		/// other classes, but here they are items of the equipment enum with their own keys.
		/// </summary>
		public static class EquipmentIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static Sara.Gameplay.Kitchen.EquipmentIDs values;
			/// <summary>
			/// Backing caches for each equipment item.
			/// </summary>
			private static Sara.Gameplay.Kitchen.EquipmentID pastaMachine;
			private static Sara.Gameplay.Kitchen.EquipmentID refrigerator;
			private static Sara.Gameplay.Kitchen.EquipmentID oven;
			private static Sara.Gameplay.Kitchen.EquipmentID stove;
			private static Sara.Gameplay.Kitchen.EquipmentID blender;
			private static Sara.Gameplay.Kitchen.EquipmentID mixer;
			private static Sara.Gameplay.Kitchen.EquipmentID processor;
			private static Sara.Gameplay.Kitchen.EquipmentID whiskingBowl;
			private static Sara.Gameplay.Kitchen.EquipmentID tablet;
			/// <summary>
			/// Loads the equipment enum. An object of another type under this key throws on the
			/// cast.
			/// </summary>
			public static Sara.Gameplay.Kitchen.EquipmentIDs Values { get { if (values == null) values = (Sara.Gameplay.Kitchen.EquipmentIDs) EnumRegistry.GetEnum("fbc23cdb726e78a42a6cb785b92ac1fe"); return values; } }
			public static Sara.Gameplay.Kitchen.EquipmentID PastaMachine { get { if (pastaMachine == null && Values != null) pastaMachine = (Sara.Gameplay.Kitchen.EquipmentID) Values.GetEnumItem("5ea50bb3e425d274db243eda1f54f4bd"); return pastaMachine; } }
			public static Sara.Gameplay.Kitchen.EquipmentID Refrigerator { get { if (refrigerator == null && Values != null) refrigerator = (Sara.Gameplay.Kitchen.EquipmentID) Values.GetEnumItem("239f40d2e09946743ab50255f52c0ebf"); return refrigerator; } }
			public static Sara.Gameplay.Kitchen.EquipmentID Oven { get { if (oven == null && Values != null) oven = (Sara.Gameplay.Kitchen.EquipmentID) Values.GetEnumItem("cb3315fccac7a504180ec5bb4b18e738"); return oven; } }
			/// <summary>
			/// Equipment Stove, distinct in lookup and cache from the camera and button Stove
			/// entries.
			/// </summary>
			public static Sara.Gameplay.Kitchen.EquipmentID Stove { get { if (stove == null && Values != null) stove = (Sara.Gameplay.Kitchen.EquipmentID) Values.GetEnumItem("ac403efcdeaa66f42b3d47782947b4a1"); return stove; } }
			public static Sara.Gameplay.Kitchen.EquipmentID Blender { get { if (blender == null && Values != null) blender = (Sara.Gameplay.Kitchen.EquipmentID) Values.GetEnumItem("6e58a272b467f474a9004b340eccc3ab"); return blender; } }
			public static Sara.Gameplay.Kitchen.EquipmentID Mixer { get { if (mixer == null && Values != null) mixer = (Sara.Gameplay.Kitchen.EquipmentID) Values.GetEnumItem("47a026f07ea6dbe40abdd9fdc3500b40"); return mixer; } }
			public static Sara.Gameplay.Kitchen.EquipmentID Processor { get { if (processor == null && Values != null) processor = (Sara.Gameplay.Kitchen.EquipmentID) Values.GetEnumItem("720ed3d45effcba449f51798c6da3556"); return processor; } }
			public static Sara.Gameplay.Kitchen.EquipmentID WhiskingBowl { get { if (whiskingBowl == null && Values != null) whiskingBowl = (Sara.Gameplay.Kitchen.EquipmentID) Values.GetEnumItem("085bda578c164994bbee650d77ef4000"); return whiskingBowl; } }
			/// <summary>
			/// Equipment Tablet. It is looked up separately from the close-up and character Tablet
			/// items.
			/// </summary>
			public static Sara.Gameplay.Kitchen.EquipmentID Tablet { get { if (tablet == null && Values != null) tablet = (Sara.Gameplay.Kitchen.EquipmentID) Values.GetEnumItem("8495b083ebaaa7c41838aa81d81ee424"); return tablet; } }
			// GENERATED INNER CLASS BODY END
		}

		/// <summary>
		/// Three items of one resting enum: a dish spawn, a dish target and a window. Each has its
		/// own cache.
		/// </summary>
		public static class RestingLocationIDs
		{
			// GENERATED INNER CLASS BODY BEGIN
			private static LocationIDs values;
			private static LocationID dishSpawn;
			private static LocationID dishTarget;
			private static LocationID kitchenWindow;
			/// <summary>
			/// Shared by the three resting items. Whichever is read first loads it.
			/// </summary>
			public static LocationIDs Values { get { if (values == null) values = (LocationIDs) EnumRegistry.GetEnum("6663ca4ff700d7d4a82de51c049ce6f5"); return values; } }
			/// <summary>
			/// Spawn and target are separate items. This code does not relate their positions.
			/// </summary>
			public static LocationID DishSpawn { get { if (dishSpawn == null && Values != null) dishSpawn = (LocationID) Values.GetEnumItem("eaa2fdb12ae7456479b8decc8954420a"); return dishSpawn; } }
			/// <summary>
			/// Dish target. It can resolve while DishSpawn is missing, since each item is checked
			/// on its own.
			/// </summary>
			public static LocationID DishTarget { get { if (dishTarget == null && Values != null) dishTarget = (LocationID) Values.GetEnumItem("fc7406e91edc1974486a86cc5000592a"); return dishTarget; } }
			/// <summary>
			/// Window item, cached like the others.
			/// </summary>
			public static LocationID KitchenWindow { get { if (kitchenWindow == null && Values != null) kitchenWindow = (LocationID) Values.GetEnumItem("1d87c8028dc207d46a5990fa610b2555"); return kitchenWindow; } }
			// GENERATED INNER CLASS BODY END
		}

		// GENERATED NESTED CLASSES END

		private static LocationIDs values;
		/// <summary>
		/// Caches for the two items read from the top-level enum. They are filled independently of
		/// each other.
		/// </summary>
		private static LocationID recipeResultDishSpawn;
		private static LocationID reward;

		/// <summary>
		/// Top-level enum read with its own key. The nested classes never call this property, so
		/// loading a nested category does not load it.
		/// </summary>
		public static LocationIDs Values
		{
			get
            {
				// A null result is not cached, so with no entry registered every read calls
				// EnumRegistry again.
				if (values == null)
                {
					// Explicit cast. A registered object of another type throws
					// InvalidCastException here.
					values = (LocationIDs) EnumRegistry.GetEnum( "69440589ef13ff345bd237da3f3cc946" );
                }

				// May return null. Both item properties below guard against that before calling
				// GetEnumItem.
				return values;
            }
		}

		/// <summary>
		/// Dish spawn point for recipe results. It is a LocationID, so it can be resolved to a
		/// component.
		/// </summary>
		public static LocationID RecipeResultDishSpawn
		{
			get {
				// Both parts of the condition matter. Skipping the cache check would repeat the
				// lookup on every read, and skipping the Values check would call GetEnumItem on
				// null.
				if (recipeResultDishSpawn == null && Values != null)
                {
					// Only a non-null item stays cached. A missing item leaves the field null for
					// the next attempt.
					recipeResultDishSpawn = (LocationID) Values.GetEnumItem( "7284759d87a8961458678ab2ec255df3" );
                }

				// Null when either the enum or the item is missing. Callers need a check before
				// using GameObject or Transform on it.
				return recipeResultDishSpawn;
            }
		}

		/// <summary>
		/// Reward location, looked up the same way as RecipeResultDishSpawn.
		/// </summary>
		public static LocationID Reward
		{
			get {
				// Reads Values first. If Reward is the first member touched, that read loads the
				// enum here.
				if (reward == null && Values != null)
                {
					// Cast to LocationID. It throws if the item is of another type.
					reward = (LocationID) Values.GetEnumItem( "399f7e8e2243bdb4e9784654b661f737" );
                }

				// Returns the cached item or null. Nothing here ever clears the cache.
				return reward;
            }
		}

		/// <summary>
		/// Kept out of serialization, so an instance that has been loaded or deserialized starts
		/// with no cached component and resolves it on first use.
		/// </summary>
		[NonSerialized]
		private Component cachedComponent;

		/// <summary>
		/// Protected, so subclasses can read the located component. Other code reaches it through
		/// Get&lt;T&gt;, GameObject or Transform.
		/// </summary>
		protected Component Component
        {
			get
            {
				// cachedComponent is a UnityEngine.Component, whose equality operator treats a
				// destroyed object as null. A component destroyed since the last lookup therefore
				// triggers a fresh lookup instead of being returned.
				if (cachedComponent == null)
                {
					// Fills the cache as a side effect. If the locator finds nothing, the field
					// stays null and the next read calls the locator again.
					CacheComponent();
                }

				// Null if the locator returned null. Callers below differ in how they handle that.
				return cachedComponent;
            }
        }

		/// <summary>
		/// Resolves this item to a component through the locator service. It runs only when the
		/// cache is empty.
		/// </summary>
		private void CacheComponent()
        {
			// A new ServiceReference is built on each call. Because this runs only on a cache
			// miss, that cost is paid once per successful resolution.
			ServiceReference<LocatorService> locatorService = new ServiceReference<LocatorService>();
			// Passes this LocationID instance itself, not a key string. Whatever
			// GetComponentLocation returns, including null, is stored.
			cachedComponent = locatorService.Reference.GetComponentLocation( this );
		}

		/// <summary>
		/// Typed view of the located component. It does not search the GameObject for other
		/// components.
		/// </summary>
		public T Get<T>() where T : Component
        {
			// Casting null to T gives null, but a located component of another type throws
			// InvalidCastException. Example: if the locator returned a Transform, Get<Transform>()
			// succeeds, while Get<Camera>() throws even if a Camera sits on the same GameObject.
			return (T) Component;
        }

		/// <summary>
		/// GameObject that holds the located component.
		/// </summary>
		public GameObject GameObject
        {
			get
            {
				// Dereferences Component directly. If the locator found nothing, this throws
				// NullReferenceException rather than returning null.
				return Component.gameObject;
            }
        }

		/// <summary>
		/// The located component seen as a Transform.
		/// </summary>
		public Transform Transform
        {
			get
            {
				// Casts the component itself rather than reading Component.transform. It works
				// only when the locator returned a Transform, throws InvalidCastException for any
				// other component type, and returns null when nothing was found.
				return (Transform) Component;
            }
        }
	}
}
