/*
 * Defines the table-decoration items (chairs, plates, cutlery, cloths, centerpieces, napkins,
 * glasses) as enum-style assets looked up by key from EnumRegistry, with each lookup cached in a
 * static field once it succeeds. Each TableItem carries serialized data (a localization key and
 * pooled prefabs) plus runtime-only state such as bonuses, reward details and tutorial flags,
 * which Unity does not save. Lock status combines the serialized initial lock state with ownership
 * of the matching shop Item. Loading is delegated entirely to the prefabs: the item reports itself
 * as always loaded and lists its prefabs as dependencies. Nested static classes give named access
 * to individual items, each backed by its own category registry entry.
 */
namespace Pelsara.Jalribex.TableVisuals
{
	using System;
	using System.Linq;
	using Framework.Enums;
	using Framework.ResourceAssets.Loading;
	using Framework.ResourceAssets.Types;
	using Framework.Core.ServiceLocator;
	using Backend.Daltavik;
	using Pelsara.Jalribex.PlayerData.Locking;
	using Pelsara.Jalribex.Gameplay.DinnerParty;
	using UnityEngine;
	using Localizations;
	using Backend.Daltavik.Items;

	/// <summary>
	/// An enum entry whose identity and Name come from EnumItem. It is also an
	/// ILoadableWithDependencies, so a loader can reach its prefabs through it.
	/// </summary>
	public class TableItem : EnumItem, ILoadableWithDependencies
	{
		/// <summary>
		/// Cache for Values. It stays null until the first successful registry lookup.
		/// </summary>
		private static TableItems values;
		private static ServiceReference<SpilService> spilService;
		/// <summary>
		/// The full TableItems enum, fetched from EnumRegistry by a fixed key. Its cache is
		/// separate from the per-category Values caches in the nested classes.
		/// </summary>
		public static TableItems Values
		{
			get
			{
				// Only a non-null result is kept. If the registry returns null, every later access
				// asks it again. A non-null result of another type makes the cast throw
				// InvalidCastException.
				if (values == null)
				{
					values = (TableItems)EnumRegistry.GetEnum("62621d68ca50e2347abb0b61fd02b1c9");
				}

				return values;
			}
		}

		/// <summary>
		/// Serialized localization key. When left empty in data, DisplayName fills it in from the
		/// category and item names.
		/// </summary>
		[SerializeField]
		private string displayNameKey;
		/// <summary>
		/// The localized name, built from the stored key or from a key generated on first use.
		/// </summary>
		public string DisplayName
		{
			get
			{
				// An empty key and a null key are both treated as unset, so either one triggers
				// generation.
				if (string.IsNullOrEmpty(displayNameKey))
				{
					// The generated key is written back to the field, so later calls reuse it and
					// skip the category lookup. For example, a category named Plates and an item
					// named Floral give "tablevisuals_Plates_Floral". Category must resolve here
					// because its Name is read with no null check.
					displayNameKey = "tablevisuals_" + this.Category.Name + "_" + Name;
				}
				// The key is passed to Localization.Localize on every read. Only the key is
				// cached, not the localized text.
				return Localization.Localize(displayNameKey);
			}
		}

		/// <summary>
		/// Pooled prefabs that make up this item's visuals, set in serialized data. The first read
		/// of LoadingDependencies copies them into its own cached array.
		/// </summary>
		[SerializeField]
		private ResourcePooledGameObject[] resourcePrefabs;
		public ResourcePooledGameObject[] ResourcePrefabs
		{
			get { return resourcePrefabs; }
		}

		/// <summary>
		/// Runtime-only bonus value. It starts at -1 and keeps that until a caller assigns one.
		/// NonSerialized keeps it out of saved asset data.
		/// </summary>
		[NonSerialized]
		private int itemBonus = -1;
		public int Bonus
		{
			get { return itemBonus; }
			set { itemBonus = value; }
		}

		/// <summary>
		/// Runtime-only set bonus, starting at -1. Its getter and setter work like Bonus but store
		/// an independent value.
		/// </summary>
		[NonSerialized]
		private int itemSetBonus = -1;
		public int BonusSet
		{
			get { return itemSetBonus; }
			set { itemSetBonus = value; }
		}

		/// <summary>
		/// Cache for Category. It is not serialized, so it is resolved again on a fresh instance.
		/// </summary>
		[NonSerialized]
		private TableItemCategory category = null;
		/// <summary>
		/// The category this item belongs to, asked of TableItemCategories on first use.
		/// </summary>
		public TableItemCategory Category
		{
			get
			{
				// Only a non-null category is kept. A null result means the lookup is tried again
				// on the next access, and DisplayName would then fail on Category.Name.
				if (category == null)
				{
					category = TableItemCategories.GetCategoryForItem(this);
				}

				return category;
			}
		}

		/// <summary>
		/// Runtime-only reward flag. It is set alongside RewardedBy and RewardedAt by callers, and
		/// nothing in this class reads it.
		/// </summary>
		[NonSerialized]
		private bool isRewarded;
		public bool IsRewarded
		{
			get { return isRewarded; }
			set { isRewarded = value; }
		}

		/// <summary>
		/// The Guest recorded as giving this reward. It is a plain field with no check against
		/// IsRewarded.
		/// </summary>
		[NonSerialized]
		private Guest rewardedBy;
		public Guest RewardedBy
		{
			get { return rewardedBy; }
			set { rewardedBy = value; }
		}

		/// <summary>
		/// An integer recording when or where the reward happened. Its unit comes from the caller,
		/// since nothing in this class sets or reads it.
		/// </summary>
		[NonSerialized]
		private int rewardedAt;
		public int RewardedAt
		{
			get { return rewardedAt; }
			set { rewardedAt = value; }
		}

		/// <summary>
		/// Runtime-only tutorial flag, stored and returned unchanged. No logic in this class
		/// depends on it.
		/// </summary>
		[NonSerialized]
		private bool shownInTutorial;
		public bool ShownInTutorial
		{
			get { return shownInTutorial; }
			set { shownInTutorial = value; }
		}

		/// <summary>
		/// Runtime-only tutorial availability flag. Like ShownInTutorial, it is a plain stored
		/// value.
		/// </summary>
		[NonSerialized]
		private bool availableInTutorial;
		public bool AvailableInTutorial
		{
			get { return availableInTutorial; }
			set { availableInTutorial = value; }
		}

		/// <summary>
		/// Serialized starting lock state. IsLocked only compares it with LockState.Unlocked, so
		/// every other value defers to shop ownership.
		/// </summary>
		[SerializeField]
		private LockState initalLockState;
		/// <summary>
		/// Whether the player may use this item, decided by the initial lock state and, failing
		/// that, by the shop.
		/// </summary>
		public bool IsLocked
		{
			get
			{
				// Items marked Unlocked in data are never locked, whatever their shop state.
				if(initalLockState == LockState.Unlocked)
				{
					return false;
				}
				else
				{
					// For any other initial state, the item is locked unless a shop item exists
					// and is owned. For example, an owned shop item gives false, and a missing
					// shop item gives true. ShopItem is read twice, so the lookup runs twice when
					// it returns non-null.
					return (ShopItem == null || !ShopItem.IsOwned);
				}
			}
		}

		/// <summary>
		/// The shop Item paired with this TableItem, looked up through Item&lt;TableItem,
		/// TableVisualsItem&gt; on every access with no caching here.
		/// </summary>
		public Item ShopItem
		{
			get { return Item<TableItem, TableVisualsItem>.GetItem(this); }
		}

		/// <summary>
		/// Returns null for every item.
		/// </summary>
		public Texture GUITexture
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Nothing to load for the item itself. The actual assets are its LoadingDependencies.
		/// </summary>
		public void Load()
		{
		}

		/// <summary>
		/// Has no effect, matching Load. Any releasing happens through the dependencies.
		/// </summary>
		public void Unload()
		{
		}

		/// <summary>
		/// Always true, since Load does no work. A loader therefore judges readiness by the
		/// dependencies.
		/// </summary>
		public bool IsLoaded
		{
			get { return true; }
		}

		/// <summary>
		/// Cache built on first read of LoadingDependencies and never rebuilt. Later changes to
		/// resourcePrefabs are not reflected in it.
		/// </summary>
		private ILoadable[] loadingDependencies;
		public ILoadable[] LoadingDependencies
		{
			get
			{
				// The cache is built once, so every caller receives the same array instance.
				if(loadingDependencies == null)
				{
					// With no prefabs, an empty array is returned instead of null, so callers can
					// iterate without a null check.
					if(resourcePrefabs == null)
					{
						loadingDependencies = new ILoadable[0];
					}
					else
					{
						// Each prefab is cast to ILoadable; a null entry passes through as null.
						// An element that does not implement ILoadable makes ToArray throw
						// InvalidCastException.
						loadingDependencies = resourcePrefabs.Cast<ILoadable>().ToArray();
					}
				}

				return loadingDependencies;
			}
		}

		/// <summary>
		/// Named access to the chair entries. They come from the chair registry enum, not from
		/// TableItem.Values. It has fourteen entries, including colour and style variants not found
		/// in the other categories.
		/// </summary>
		public static class Chairs
		{
			private static TableItems values;
			/// <summary>
			/// The chair enum, fetched once by its own key. A null result is retried on each
			/// access, like the outer Values.
			/// </summary>
			public static TableItems Values
			{
				get
				{
					// This cache is shared by all chair accessors below, so the registry is
					// queried at most once after a non-null result.
					if(values == null)
					{
						values = (TableItems)Framework.Enums.EnumRegistry.GetEnum("74b52403878fd224baba700c774d2361");
					}
		
					return values;
				}
			}

			private static TableItem brown;
			public static TableItem Brown
			{
				get
				{
					// The && short-circuits, so GetEnumItem is never called while Values is null,
					// and the property returns null instead of throwing. A null item result is not
					// cached and is looked up again next time.
					if(brown == null && Values != null)
					{
						brown = (TableItem)Values.GetEnumItem("bb560df471e47aa4c920116a5a2df010"); // Brown
					}

					return brown;
				}
			}

			private static TableItem basic;
			public static TableItem Basic
			{
				get
				{
					if(basic == null && Values != null)
					{
						// Same pattern as Brown. The backing field basic is private to Chairs and
						// is distinct from the same-named fields in the other categories.
						basic = (TableItem)Values.GetEnumItem("6e1254a84ca29904db2658496671a4c0"); // Basic
					}

					return basic;
				}
			}

			private static TableItem stools;
			public static TableItem Stools
			{
				get
				{
					if(stools == null && Values != null)
					{
						// Looked up by its own key within the chair enum. A missing entry yields
						// null without a cast error.
						stools = (TableItem)Values.GetEnumItem("d89acc717a8684a42ae6d26d6da06f50"); // Stools
					}

					return stools;
				}
			}

			private static TableItem multicolor;
			public static TableItem Multicolor
			{
				get
				{
					if(multicolor == null && Values != null)
					{
						multicolor = (TableItem)Values.GetEnumItem("a3515bafa4a690a4b9bd433d624cddeb"); // Multicolor
					}

					return multicolor;
				}
			}

			private static TableItem elegance;
			public static TableItem Elegance
			{
				get
				{
					if(elegance == null && Values != null)
					{
						elegance = (TableItem)Values.GetEnumItem("e2fc034a1374c044ab5eb66b5f9a5d2d"); // Elegance
					}

					return elegance;
				}
			}

			private static TableItem pastel;
			public static TableItem Pastel
			{
				get
				{
					if(pastel == null && Values != null)
					{
						pastel = (TableItem)Values.GetEnumItem("d0baca228db12634d99f35dacc817932"); // Pastel
					}

					return pastel;
				}
			}

			private static TableItem dramatic;
			public static TableItem Dramatic
			{
				get
				{
					if(dramatic == null && Values != null)
					{
						dramatic = (TableItem)Values.GetEnumItem("3b46396f6a6c89644b367da42223f217"); // Dramatic
					}

					return dramatic;
				}
			}

			private static TableItem bohemian;
			public static TableItem Bohemian
			{
				get
				{
					if(bohemian == null && Values != null)
					{
						bohemian = (TableItem)Values.GetEnumItem("86feca780e067a0408a2f5a91f9aeb91"); // Bohemian
					}

					return bohemian;
				}
			}

			private static TableItem pink;
			public static TableItem Pink
			{
				get
				{
					if(pink == null && Values != null)
					{
						// The colour entries (Pink, Blue, Yellow, Green) appear only under Chairs,
						// so other categories have no accessor for them.
						pink = (TableItem)Values.GetEnumItem("26a9aa0b3fab3574d89770e0b76eb720"); // Pink
					}

					return pink;
				}
			}

			private static TableItem blue;
			public static TableItem Blue
			{
				get
				{
					if(blue == null && Values != null)
					{
						blue = (TableItem)Values.GetEnumItem("4efb8980c4246134385e644f9db8879c"); // Blue
					}

					return blue;
				}
			}

			private static TableItem yellow;
			public static TableItem Yellow
			{
				get
				{
					if(yellow == null && Values != null)
					{
						yellow = (TableItem)Values.GetEnumItem("990b03e83612f0146b72d32a177d35d4"); // Yellow
					}

					return yellow;
				}
			}

			private static TableItem green;
			public static TableItem Green
			{
				get
				{
					if(green == null && Values != null)
					{
						green = (TableItem)Values.GetEnumItem("b3d2934e8800b4545a8e5ef3316510ce"); // Green
					}

					return green;
				}
			}

			private static TableItem christmas;
			public static TableItem Christmas
			{
				get
				{
					if(christmas == null && Values != null)
					{
						christmas = (TableItem)Values.GetEnumItem("17624aa46c782bc4f8dddb0b749297c5"); // Christmas
					}

					return christmas;
				}
			}

			private static TableItem modern;
			public static TableItem Modern
			{
				get
				{
					if(modern == null && Values != null)
					{
						// The last chair accessor. Like the others, it caches on first success and
						// returns null while the chair enum is unavailable.
						modern = (TableItem)Values.GetEnumItem("11de0667582200b498742370b5ac6bdf"); // Modern
					}

					return modern;
				}
			}
		}

		/// <summary>
		/// Named access to the plate entries from the plate registry enum. It has twelve entries,
		/// with the same names and order as Cutlery and Glasses.
		/// </summary>
		public static class Plates
		{
			private static TableItems values;
			/// <summary>
			/// The plate enum, under its own registry key. It is resolved lazily and cached once
			/// non-null.
			/// </summary>
			public static TableItems Values
			{
				get
				{
					if(values == null)
					{
						values = (TableItems)Framework.Enums.EnumRegistry.GetEnum("19ec457410d284b46adc772b8bd06ec3");
					}
		
					return values;
				}
			}

			private static TableItem basic;
			public static TableItem Basic
			{
				get
				{
					// Resolves the plate Basic entry by its key. It is independent of Chairs.Basic
					// even though the property names match.
					if(basic == null && Values != null)
					{
						basic = (TableItem)Values.GetEnumItem("d422c47631d9fa44da14631966deebf9"); // Basic
					}

					return basic;
				}
			}

			private static TableItem scandinavian;
			public static TableItem Scandinavian
			{
				get
				{
					if(scandinavian == null && Values != null)
					{
						scandinavian = (TableItem)Values.GetEnumItem("1af6b65269c633c409d7c2b62af6ebfb"); // Scandinavian
					}

					return scandinavian;
				}
			}

			private static TableItem elegance;
			public static TableItem Elegance
			{
				get
				{
					if(elegance == null && Values != null)
					{
						elegance = (TableItem)Values.GetEnumItem("6db631303d8554e4e9d5584bad355aee"); // Elegance
					}

					return elegance;
				}
			}

			private static TableItem floral;
			public static TableItem Floral
			{
				get
				{
					if(floral == null && Values != null)
					{
						floral = (TableItem)Values.GetEnumItem("0e109f97f6523994b87180e6181e4363"); // Floral
					}

					return floral;
				}
			}

			private static TableItem birthday;
			public static TableItem Birthday
			{
				get
				{
					if(birthday == null && Values != null)
					{
						birthday = (TableItem)Values.GetEnumItem("5bcedbb022b0ca04690d810aff82c031"); // Birthday
					}

					return birthday;
				}
			}

			private static TableItem pastel;
			public static TableItem Pastel
			{
				get
				{
					if(pastel == null && Values != null)
					{
						pastel = (TableItem)Values.GetEnumItem("f4561c14810ef6d45b931fd43d15c20b"); // Pastel
					}

					return pastel;
				}
			}

			private static TableItem dramatic;
			public static TableItem Dramatic
			{
				get
				{
					if(dramatic == null && Values != null)
					{
						dramatic = (TableItem)Values.GetEnumItem("82228831250e286468e20d8943752f1c"); // Dramatic
					}

					return dramatic;
				}
			}

			private static TableItem asian;
			public static TableItem Asian
			{
				get
				{
					if(asian == null && Values != null)
					{
						// Asian and Carnaval appear in every category except Chairs.
						asian = (TableItem)Values.GetEnumItem("a1920c3c85db9ee46970b2cb8acb7912"); // Asian
					}

					return asian;
				}
			}

			private static TableItem bohemian;
			public static TableItem Bohemian
			{
				get
				{
					if(bohemian == null && Values != null)
					{
						bohemian = (TableItem)Values.GetEnumItem("955b31a7ab65f2d4a895ec6526125d54"); // Bohemian
					}

					return bohemian;
				}
			}

			private static TableItem carnaval;
			public static TableItem Carnaval
			{
				get
				{
					if(carnaval == null && Values != null)
					{
						carnaval = (TableItem)Values.GetEnumItem("15ee136ba350bf14c89d91e76f04d54d"); // Carnaval
					}

					return carnaval;
				}
			}

			private static TableItem christmas;
			public static TableItem Christmas
			{
				get
				{
					if(christmas == null && Values != null)
					{
						christmas = (TableItem)Values.GetEnumItem("f55f8dffeab6f8249ab65f7fae9cfbf8"); // Christmas
					}

					return christmas;
				}
			}

			private static TableItem modern;
			public static TableItem Modern
			{
				get
				{
					if(modern == null && Values != null)
					{
						modern = (TableItem)Values.GetEnumItem("91d6a88717e8f5f4bad06db5acf7b048"); // Modern
					}

					// Cached after the first non-null lookup. It stays null if the plate enum or
					// entry is missing.
					return modern;
				}
			}
		}

		/// <summary>
		/// Named access to cutlery entries, with the same twelve names as Plates but their own keys
		/// and enum.
		/// </summary>
		public static class Cutlery
		{
			private static TableItems values;
			/// <summary>
			/// The cutlery enum, looked up by its own key and cached once found.
			/// </summary>
			public static TableItems Values
			{
				get
				{
					if(values == null)
					{
						values = (TableItems)Framework.Enums.EnumRegistry.GetEnum("078e4b8afac669c4c9538d1fc8ec642b");
					}
		
					return values;
				}
			}

			private static TableItem basic;
			public static TableItem Basic
			{
				get
				{
					// The null check on Values means no lookup happens until the cutlery enum
					// resolves.
					if(basic == null && Values != null)
					{
						basic = (TableItem)Values.GetEnumItem("1f2e7e4ca3407f14f82be477cc36b4c7"); // Basic
					}

					return basic;
				}
			}

			private static TableItem scandinavian;
			public static TableItem Scandinavian
			{
				get
				{
					if(scandinavian == null && Values != null)
					{
						scandinavian = (TableItem)Values.GetEnumItem("a3843349f4256fe4abc54c96756adf39"); // Scandinavian
					}

					return scandinavian;
				}
			}

			private static TableItem elegance;
			public static TableItem Elegance
			{
				get
				{
					if(elegance == null && Values != null)
					{
						elegance = (TableItem)Values.GetEnumItem("cde43265043dd144ebd3d5da32eea6c5"); // Elegance
					}

					return elegance;
				}
			}

			private static TableItem floral;
			public static TableItem Floral
			{
				get
				{
					if(floral == null && Values != null)
					{
						floral = (TableItem)Values.GetEnumItem("7e73584c22c47af4f8d6eea71ca8335e"); // Floral
					}

					return floral;
				}
			}

			private static TableItem birthday;
			public static TableItem Birthday
			{
				get
				{
					if(birthday == null && Values != null)
					{
						birthday = (TableItem)Values.GetEnumItem("4a4df9d6aac2af341be4e5de3292e85c"); // Birthday
					}

					return birthday;
				}
			}

			private static TableItem pastel;
			public static TableItem Pastel
			{
				get
				{
					if(pastel == null && Values != null)
					{
						pastel = (TableItem)Values.GetEnumItem("614587f74deb73048b142dd41ea4b067"); // Pastel
					}

					return pastel;
				}
			}

			private static TableItem dramatic;
			public static TableItem Dramatic
			{
				get
				{
					if(dramatic == null && Values != null)
					{
						dramatic = (TableItem)Values.GetEnumItem("9821a8e1082d3ca4094b144bfd2a51ee"); // Dramatic
					}

					return dramatic;
				}
			}

			private static TableItem asian;
			public static TableItem Asian
			{
				get
				{
					if(asian == null && Values != null)
					{
						// Each accessor has its own static cache, so resolving one entry does not
						// resolve the others.
						asian = (TableItem)Values.GetEnumItem("795ecea71c6696c47a1e3ae95049a3b2"); // Asian
					}

					return asian;
				}
			}

			private static TableItem bohemian;
			public static TableItem Bohemian
			{
				get
				{
					if(bohemian == null && Values != null)
					{
						bohemian = (TableItem)Values.GetEnumItem("95cfaa93010820b4d82e69cc7bc9c189"); // Bohemian
					}

					return bohemian;
				}
			}

			private static TableItem carnaval;
			public static TableItem Carnaval
			{
				get
				{
					if(carnaval == null && Values != null)
					{
						carnaval = (TableItem)Values.GetEnumItem("adc447c0329cebb4d8a0508bafec48cc"); // Carnaval
					}

					return carnaval;
				}
			}

			private static TableItem christmas;
			public static TableItem Christmas
			{
				get
				{
					if(christmas == null && Values != null)
					{
						christmas = (TableItem)Values.GetEnumItem("d23e1e4729871cb4abc6ae33616a70e4"); // Christmas
					}

					return christmas;
				}
			}

			private static TableItem modern;
			public static TableItem Modern
			{
				get
				{
					if(modern == null && Values != null)
					{
						// The last cutlery accessor, following the same cache-on-success rule.
						modern = (TableItem)Values.GetEnumItem("b3a3d1298f92a6847ad1577a40fb1a72"); // Modern
					}

					return modern;
				}
			}
		}

		/// <summary>
		/// Named access to tablecloth entries. It has thirteen entries: the Plates set plus Autumn.
		/// </summary>
		public static class TableCloths
		{
			private static TableItems values;
			/// <summary>
			/// The tablecloth enum, fetched by its own registry key and cached once non-null.
			/// </summary>
			public static TableItems Values
			{
				get
				{
					if(values == null)
					{
						values = (TableItems)Framework.Enums.EnumRegistry.GetEnum("e6e73fe9c02b92946935644e4eb3c52d");
					}
		
					return values;
				}
			}

			private static TableItem basic;
			public static TableItem Basic
			{
				get
				{
					// Resolved on first read. While either the enum or the entry is missing, every
					// access repeats the lookup.
					if(basic == null && Values != null)
					{
						basic = (TableItem)Values.GetEnumItem("e705b74de48f1ca47bb9fc4abe2c424e"); // Basic
					}

					return basic;
				}
			}

			private static TableItem scandinavian;
			public static TableItem Scandinavian
			{
				get
				{
					if(scandinavian == null && Values != null)
					{
						scandinavian = (TableItem)Values.GetEnumItem("fe4b7c42548f7ed46b22ebd2f0acaad7"); // Scandinavian
					}

					return scandinavian;
				}
			}

			private static TableItem elegance;
			public static TableItem Elegance
			{
				get
				{
					if(elegance == null && Values != null)
					{
						elegance = (TableItem)Values.GetEnumItem("c9519d113fedc60418178fe7374e2853"); // Elegance
					}

					return elegance;
				}
			}

			private static TableItem floral;
			public static TableItem Floral
			{
				get
				{
					if(floral == null && Values != null)
					{
						floral = (TableItem)Values.GetEnumItem("d3b2c1e0d5c75574bb211a4580006c82"); // Floral
					}

					return floral;
				}
			}

			private static TableItem birthday;
			public static TableItem Birthday
			{
				get
				{
					if(birthday == null && Values != null)
					{
						birthday = (TableItem)Values.GetEnumItem("9184f239e03954248897d752bcd85b66"); // Birthday
					}

					return birthday;
				}
			}

			private static TableItem pastel;
			public static TableItem Pastel
			{
				get
				{
					if(pastel == null && Values != null)
					{
						pastel = (TableItem)Values.GetEnumItem("2a08cc51efd7cf444a8bca462bf8d4cc"); // Pastel
					}

					return pastel;
				}
			}

			private static TableItem dramatic;
			public static TableItem Dramatic
			{
				get
				{
					if(dramatic == null && Values != null)
					{
						dramatic = (TableItem)Values.GetEnumItem("e5991894fa77c794cab586475cfbcbab"); // Dramatic
					}

					return dramatic;
				}
			}

			private static TableItem asian;
			public static TableItem Asian
			{
				get
				{
					if(asian == null && Values != null)
					{
						asian = (TableItem)Values.GetEnumItem("c44962470e106e94184bb31400434528"); // Asian
					}

					return asian;
				}
			}

			private static TableItem bohemian;
			public static TableItem Bohemian
			{
				get
				{
					if(bohemian == null && Values != null)
					{
						bohemian = (TableItem)Values.GetEnumItem("b25186aacd23d944693488ec1d437614"); // Bohemian
					}

					return bohemian;
				}
			}

			private static TableItem carnaval;
			public static TableItem Carnaval
			{
				get
				{
					if(carnaval == null && Values != null)
					{
						carnaval = (TableItem)Values.GetEnumItem("b31994ab8b7a23b4f9433673a71d700f"); // Carnaval
					}

					return carnaval;
				}
			}

			private static TableItem autumn;
			public static TableItem Autumn
			{
				get
				{
					if(autumn == null && Values != null)
					{
						// Autumn exists only for table cloths, centerpieces and napkins.
						autumn = (TableItem)Values.GetEnumItem("1474a102c32943143910d912f3d3969c"); // Autumn
					}

					return autumn;
				}
			}

			private static TableItem christmas;
			public static TableItem Christmas
			{
				get
				{
					if(christmas == null && Values != null)
					{
						christmas = (TableItem)Values.GetEnumItem("16cb8d1ace1bef344b5a8032d834251c"); // Christmas
					}

					return christmas;
				}
			}

			private static TableItem modern;
			public static TableItem Modern
			{
				get
				{
					if(modern == null && Values != null)
					{
						// The last tablecloth accessor, with the same lazy, cache-on-success
						// behaviour.
						modern = (TableItem)Values.GetEnumItem("ac164d186deaa1a419372fa6f0cb98d7"); // Modern
					}

					return modern;
				}
			}
		}

		/// <summary>
		/// Named access to centerpiece entries. It has twelve entries, including Autumn but with no
		/// Elegance accessor.
		/// </summary>
		public static class CenterPieces
		{
			private static TableItems values;
			/// <summary>
			/// The centerpiece enum, resolved by its own key. A null result is not cached.
			/// </summary>
			public static TableItems Values
			{
				get
				{
					if(values == null)
					{
						values = (TableItems)Framework.Enums.EnumRegistry.GetEnum("47becee3a95b02f4f9e95ef433306b57");
					}
		
					return values;
				}
			}

			private static TableItem basic;
			public static TableItem Basic
			{
				get
				{
					// Same guarded lookup. It returns null while the centerpiece enum is not
					// available.
					if(basic == null && Values != null)
					{
						basic = (TableItem)Values.GetEnumItem("fbacf9c36cfebcd41acf6b368e8af8fa"); // Basic
					}

					return basic;
				}
			}

			private static TableItem scandinavian;
			public static TableItem Scandinavian
			{
				get
				{
					if(scandinavian == null && Values != null)
					{
						scandinavian = (TableItem)Values.GetEnumItem("3a30b16a81bf27b408bef08efbbe10e3"); // Scandinavian
					}

					return scandinavian;
				}
			}

			private static TableItem floral;
			public static TableItem Floral
			{
				get
				{
					if(floral == null && Values != null)
					{
						floral = (TableItem)Values.GetEnumItem("491aabd155deb4d4383c8b500ca870cc"); // Floral
					}

					return floral;
				}
			}

			private static TableItem birthday;
			public static TableItem Birthday
			{
				get
				{
					if(birthday == null && Values != null)
					{
						birthday = (TableItem)Values.GetEnumItem("f397e48411618d74ebe4716a7621e531"); // Birthday
					}

					return birthday;
				}
			}

			private static TableItem pastel;
			public static TableItem Pastel
			{
				get
				{
					if(pastel == null && Values != null)
					{
						pastel = (TableItem)Values.GetEnumItem("aab03586b2fefd14b91d9b5c0822562a"); // Pastel
					}

					return pastel;
				}
			}

			private static TableItem dramatic;
			public static TableItem Dramatic
			{
				get
				{
					if(dramatic == null && Values != null)
					{
						dramatic = (TableItem)Values.GetEnumItem("531643e6d944da941810479df700e9e5"); // Dramatic
					}

					return dramatic;
				}
			}

			private static TableItem asian;
			public static TableItem Asian
			{
				get
				{
					if(asian == null && Values != null)
					{
						asian = (TableItem)Values.GetEnumItem("fb8a04494accc0940a4371c10edbcff1"); // Asian
					}

					return asian;
				}
			}

			private static TableItem bohemian;
			public static TableItem Bohemian
			{
				get
				{
					if(bohemian == null && Values != null)
					{
						bohemian = (TableItem)Values.GetEnumItem("3d1d944edca6d184b8577f6aeee51d50"); // Bohemian
					}

					return bohemian;
				}
			}

			private static TableItem carnaval;
			public static TableItem Carnaval
			{
				get
				{
					if(carnaval == null && Values != null)
					{
						carnaval = (TableItem)Values.GetEnumItem("de712fbb714622249877298958ff9720"); // Carnaval
					}

					return carnaval;
				}
			}

			private static TableItem autumn;
			public static TableItem Autumn
			{
				get
				{
					if(autumn == null && Values != null)
					{
						// The centerpiece Autumn entry, separate from the tablecloth and napkin
						// Autumn entries.
						autumn = (TableItem)Values.GetEnumItem("8db2e6a2e5cb0c5449c27a03b9536cf5"); // Autumn
					}

					return autumn;
				}
			}

			private static TableItem christmas;
			public static TableItem Christmas
			{
				get
				{
					if(christmas == null && Values != null)
					{
						christmas = (TableItem)Values.GetEnumItem("d2f378fde38f12f4eb1cae3e09c81a25"); // Christmas
					}

					return christmas;
				}
			}

			private static TableItem modern;
			public static TableItem Modern
			{
				get
				{
					if(modern == null && Values != null)
					{
						// The last centerpiece accessor. It caches only a non-null item.
						modern = (TableItem)Values.GetEnumItem("d7b0e655cabcb37448936b2c8dd0df56"); // Modern
					}

					return modern;
				}
			}
		}

		/// <summary>
		/// Named access to napkin entries. It has thirteen entries, matching the TableCloths set.
		/// </summary>
		public static class Napkins
		{
			private static TableItems values;
			/// <summary>
			/// The napkin enum, fetched by its own key and kept once non-null.
			/// </summary>
			public static TableItems Values
			{
				get
				{
					if(values == null)
					{
						values = (TableItems)Framework.Enums.EnumRegistry.GetEnum("24b2be4a4eacaef498c68e1c93a6722a");
					}
		
					return values;
				}
			}

			private static TableItem basic;
			public static TableItem Basic
			{
				get
				{
					// The short-circuit keeps GetEnumItem from running against a null enum.
					if(basic == null && Values != null)
					{
						basic = (TableItem)Values.GetEnumItem("e47eb11ae5abeae4a8d25eba51532fb8"); // Basic
					}

					return basic;
				}
			}

			private static TableItem scandinavian;
			public static TableItem Scandinavian
			{
				get
				{
					if(scandinavian == null && Values != null)
					{
						scandinavian = (TableItem)Values.GetEnumItem("eec487cd96330a04aa843a03dd4256c7"); // Scandinavian
					}

					return scandinavian;
				}
			}

			private static TableItem elegance;
			public static TableItem Elegance
			{
				get
				{
					if(elegance == null && Values != null)
					{
						elegance = (TableItem)Values.GetEnumItem("2915b4cf2a40a8b4790280b8ba3069d3"); // Elegance
					}

					return elegance;
				}
			}

			private static TableItem floral;
			public static TableItem Floral
			{
				get
				{
					if(floral == null && Values != null)
					{
						floral = (TableItem)Values.GetEnumItem("272a3227a54ef6e4a9ea724fd6472699"); // Floral
					}

					return floral;
				}
			}

			private static TableItem birthday;
			public static TableItem Birthday
			{
				get
				{
					if(birthday == null && Values != null)
					{
						birthday = (TableItem)Values.GetEnumItem("6e61aaf060549f94c87af33f84047a8d"); // Birthday
					}

					return birthday;
				}
			}

			private static TableItem pastel;
			public static TableItem Pastel
			{
				get
				{
					if(pastel == null && Values != null)
					{
						pastel = (TableItem)Values.GetEnumItem("0fc7eb7097567dc42a7f5a1dddbb71df"); // Pastel
					}

					return pastel;
				}
			}

			private static TableItem dramatic;
			public static TableItem Dramatic
			{
				get
				{
					if(dramatic == null && Values != null)
					{
						dramatic = (TableItem)Values.GetEnumItem("8f8db30005530d247951ef4a1ab7bb81"); // Dramatic
					}

					return dramatic;
				}
			}

			private static TableItem asian;
			public static TableItem Asian
			{
				get
				{
					if(asian == null && Values != null)
					{
						asian = (TableItem)Values.GetEnumItem("93bef152cfcf9484abcf6535848025b9"); // Asian
					}

					return asian;
				}
			}

			private static TableItem bohemian;
			public static TableItem Bohemian
			{
				get
				{
					if(bohemian == null && Values != null)
					{
						bohemian = (TableItem)Values.GetEnumItem("94922883578d4b94c9f53eed72aa13a6"); // Bohemian
					}

					return bohemian;
				}
			}

			private static TableItem carnaval;
			public static TableItem Carnaval
			{
				get
				{
					if(carnaval == null && Values != null)
					{
						carnaval = (TableItem)Values.GetEnumItem("57aa638a523cdfe45a927a5574d1d59b"); // Carnaval
					}

					return carnaval;
				}
			}

			private static TableItem autumn;
			public static TableItem Autumn
			{
				get
				{
					if(autumn == null && Values != null)
					{
						// The napkin Autumn entry. Its cache is independent of the other Autumn
						// accessors.
						autumn = (TableItem)Values.GetEnumItem("987c8efdfbe5d6748814ab645dedaa40"); // Autumn
					}

					return autumn;
				}
			}

			private static TableItem christmas;
			public static TableItem Christmas
			{
				get
				{
					if(christmas == null && Values != null)
					{
						christmas = (TableItem)Values.GetEnumItem("2247b72b88598394495b718a2797799a"); // Christmas
					}

					return christmas;
				}
			}

			private static TableItem modern;
			public static TableItem Modern
			{
				get
				{
					if(modern == null && Values != null)
					{
						// The last napkin accessor, with the same lazy lookup and null fallback.
						modern = (TableItem)Values.GetEnumItem("c600b4e422ea7cf4997f610cce3f80b4"); // Modern
					}

					return modern;
				}
			}
		}

		/// <summary>
		/// Named access to glass entries. It has twelve entries with the same names as Plates and
		/// Cutlery.
		/// </summary>
		public static class Glasses
		{
			private static TableItems values;
			/// <summary>
			/// The glass enum, resolved once by its own registry key and reused after that.
			/// </summary>
			public static TableItems Values
			{
				get
				{
					if(values == null)
					{
						values = (TableItems)Framework.Enums.EnumRegistry.GetEnum("c7a47ba84226ae04988816b66c3534f4");
					}
		
					return values;
				}
			}

			private static TableItem basic;
			public static TableItem Basic
			{
				get
				{
					// Guarded like every accessor. The result is null until both the enum and the
					// entry resolve.
					if(basic == null && Values != null)
					{
						basic = (TableItem)Values.GetEnumItem("3d355238fc3fa4f4483cb3b272ed931c"); // Basic
					}

					return basic;
				}
			}

			private static TableItem scandinavian;
			public static TableItem Scandinavian
			{
				get
				{
					if(scandinavian == null && Values != null)
					{
						scandinavian = (TableItem)Values.GetEnumItem("8fc84d6d4a5cb2a46bca477fe85f7ffa"); // Scandinavian
					}

					return scandinavian;
				}
			}

			private static TableItem elegance;
			public static TableItem Elegance
			{
				get
				{
					if(elegance == null && Values != null)
					{
						elegance = (TableItem)Values.GetEnumItem("fd22b65ff84afc447b9703ec37008cb5"); // Elegance
					}

					return elegance;
				}
			}

			private static TableItem floral;
			public static TableItem Floral
			{
				get
				{
					if(floral == null && Values != null)
					{
						floral = (TableItem)Values.GetEnumItem("e02ac338083c36244abb54186032d9d0"); // Floral
					}

					return floral;
				}
			}

			private static TableItem birthday;
			public static TableItem Birthday
			{
				get
				{
					if(birthday == null && Values != null)
					{
						birthday = (TableItem)Values.GetEnumItem("d867c7d8955d0e64cb3cb32d8f508872"); // Birthday
					}

					return birthday;
				}
			}

			private static TableItem pastel;
			public static TableItem Pastel
			{
				get
				{
					if(pastel == null && Values != null)
					{
						pastel = (TableItem)Values.GetEnumItem("ab6ee3df975b7604086b9a0faefea2be"); // Pastel
					}

					return pastel;
				}
			}

			private static TableItem dramatic;
			public static TableItem Dramatic
			{
				get
				{
					if(dramatic == null && Values != null)
					{
						dramatic = (TableItem)Values.GetEnumItem("555bb7bf7d5d8214cbcddfc100648c32"); // Dramatic
					}

					return dramatic;
				}
			}

			private static TableItem asian;
			public static TableItem Asian
			{
				get
				{
					if(asian == null && Values != null)
					{
						asian = (TableItem)Values.GetEnumItem("887850a4c6d7c1a4da0e7c8ff5b9d920"); // Asian
					}

					return asian;
				}
			}

			private static TableItem bohemian;
			public static TableItem Bohemian
			{
				get
				{
					if(bohemian == null && Values != null)
					{
						bohemian = (TableItem)Values.GetEnumItem("19991268f3213d14ea92d16482be4e46"); // Bohemian
					}

					return bohemian;
				}
			}

			private static TableItem carnaval;
			public static TableItem Carnaval
			{
				get
				{
					if(carnaval == null && Values != null)
					{
						carnaval = (TableItem)Values.GetEnumItem("1f130ea2caa35154596e9a49d79db78b"); // Carnaval
					}

					return carnaval;
				}
			}

			private static TableItem christmas;
			public static TableItem Christmas
			{
				get
				{
					if(christmas == null && Values != null)
					{
						// The glass Christmas entry, cached on first successful lookup.
						christmas = (TableItem)Values.GetEnumItem("2fc4dd6f93dd6724b8381ba05f4cfa91"); // Christmas
					}

					return christmas;
				}
			}

			private static TableItem modern;
			public static TableItem Modern
			{
				get
				{
					if(modern == null && Values != null)
					{
						// The last glass accessor. A missing entry returns null and is retried on
						// the next read.
						modern = (TableItem)Values.GetEnumItem("3474ebce047368745a37158aa89da786"); // Modern
					}

					return modern;
				}
			}
		}
	}
}
