/*
 * Names a window and forwards lookups and opening to the shared window service. The generated
 * block caches each enum asset and item in private static fields, filling them on first access
 * from EnumRegistry. While an asset or item can't be found, the getter returns null, so callers
 * must check before using the result. The top-level ids and those in the nested Main class come
 * from two separate enum assets with separate caches.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;

namespace Pelsara.Framework.UserInterface
{
	/// <summary>
	/// Names a window; the window service finds the window by it. The static properties are the
	/// window ids the code names, looked up by guid in the enum registry: the top-level ones in
	/// the WindowIDs asset, Main's in the kitchen section window ids asset.
	/// </summary>
	public class WindowID : EnumItem
	{
		/// <summary>
		/// Static, so every id and subclass shares one reference to the service.
		/// </summary>
		private static ServiceReference<IWindowService> windowService;

		/// <summary>
		/// The layer a window with this id opens in when the window names no layer itself.
		/// </summary>
		public virtual WindowLayer DefaultWindowLayer
		{
			// Subclasses can override this to send their windows to another layer; Window.Layer
			// reads it only when the window has no layer of its own.
			get { return WindowLayer.Default; }
		}

		public IWindow GetWindow()
		{
			return windowService.Reference.GetWindow( this );
		}

		public T GetWindow<T>() where T : class, IWindow
		{
			return windowService.Reference.GetWindow<T>( this );
		}

		/// <summary>
		/// Forwards the id to the service, unlike Window.Open, which passes the window itself.
		/// </summary>
		public IWindow Open()
		{
			return windowService.Reference.Open( this );
		}

		// GENERATED BEGIN
		private static WindowIDs values;
		/// <summary>
		/// The result is cached after the first non-null value; while GetEnum returns null, the
		/// field stays null and the registry is asked again on the next read. The explicit cast
		/// throws InvalidCastException if the registered asset is not a WindowIDs.
		/// </summary>
		public static WindowIDs Values { get { if (values == null) values = (WindowIDs) EnumRegistry.GetEnum("eec2dbcb719a4d3db6f6aba544e63c6b"); return values; } }
		private static WindowID tabletHeader;
		/// <summary>
		/// The Values != null guard makes this return null, without throwing, when the asset is
		/// missing; reading it also loads Values on first use.
		/// </summary>
		public static WindowID TabletHeader { get { if (tabletHeader == null && Values != null) tabletHeader = (WindowID) Values.GetEnumItem("fe351b0bdafa43278334ca40d1a4029b"); return tabletHeader; } }
		private static WindowID tabletHeaderRecipeSelection;
		/// <summary>
		/// Once cached, the item is never looked up again, so a registry change after the first
		/// read is not seen through this property.
		/// </summary>
		public static WindowID TabletHeaderRecipeSelection { get { if (tabletHeaderRecipeSelection == null && Values != null) tabletHeaderRecipeSelection = (WindowID) Values.GetEnumItem("16aba81c439f4780b711d025a8f3bdf0"); return tabletHeaderRecipeSelection; } }
		private static WindowID tabletHeaderRecipeDetails;
		/// <summary>
		/// A null result from GetEnumItem is not cached, so each read retries until the item is
		/// found.
		/// </summary>
		public static WindowID TabletHeaderRecipeDetails { get { if (tabletHeaderRecipeDetails == null && Values != null) tabletHeaderRecipeDetails = (WindowID) Values.GetEnumItem("3fe96021fb1a4338a81dac1981d4b3ce"); return tabletHeaderRecipeDetails; } }
		private static WindowID tabletHeaderInventory;
		public static WindowID TabletHeaderInventory { get { if (tabletHeaderInventory == null && Values != null) tabletHeaderInventory = (WindowID) Values.GetEnumItem("72801c190afa4d2cbc3765340ad3b9f6"); return tabletHeaderInventory; } }
		private static WindowID tabletHeaderCuisineSelection;
		/// <summary>
		/// Calling Open or GetWindow on this while it is null throws NullReferenceException.
		/// </summary>
		public static WindowID TabletHeaderCuisineSelection { get { if (tabletHeaderCuisineSelection == null && Values != null) tabletHeaderCuisineSelection = (WindowID) Values.GetEnumItem("62339b6408d343c7b0a2549dee62ceae"); return tabletHeaderCuisineSelection; } }

		/// <summary>
		/// Follows the outer pattern against a second asset; its Values and item fields are
		/// separate from the outer ones of the same name.
		/// </summary>
		public static class Main
		{
			private static EnumBase values;
			/// <summary>
			/// Typed as EnumBase rather than WindowIDs, so this asset may be of any enum type; only
			/// the casts of each item to WindowID check its contents.
			/// </summary>
			public static EnumBase Values { get { if (values == null) values = (EnumBase) EnumRegistry.GetEnum("d09e2906878446a0806ed71b4d8dae12"); return values; } }
			private static WindowID navigation;
			/// <summary>
			/// Reads Main.Values, not the outer Values, so it depends only on the second asset
			/// being registered.
			/// </summary>
			public static WindowID Navigation { get { if (navigation == null && Values != null) navigation = (WindowID) Values.GetEnumItem("13eb38ceaee34b9cafaa4339fad624b3"); return navigation; } }
			private static WindowID home;
			public static WindowID Home { get { if (home == null && Values != null) home = (WindowID) Values.GetEnumItem("dc2c664ad1a74353afabd172406e4bf7"); return home; } }
			private static WindowID challenges;
			public static WindowID Challenges { get { if (challenges == null && Values != null) challenges = (WindowID) Values.GetEnumItem("ad37b625ebf649b4b8948dcc9fd55365"); return challenges; } }
			private static WindowID dinnerPartyResult;
			public static WindowID DinnerPartyResult { get { if (dinnerPartyResult == null && Values != null) dinnerPartyResult = (WindowID) Values.GetEnumItem("4c3200f6865e46bf85b38e65c78de1b3"); return dinnerPartyResult; } }
			private static WindowID achievements;
			public static WindowID Achievements { get { if (achievements == null && Values != null) achievements = (WindowID) Values.GetEnumItem("52a775e851214113ba6415eec18cb76e"); return achievements; } }
			private static WindowID startParty;
			public static WindowID StartParty { get { if (startParty == null && Values != null) startParty = (WindowID) Values.GetEnumItem("9712eb31f1b344fe9050bded27871c47"); return startParty; } }
			private static WindowID quests;
			public static WindowID Quests { get { if (quests == null && Values != null) quests = (WindowID) Values.GetEnumItem("b0dab25f093746999e44c531d54c26c0"); return quests; } }
			private static WindowID options;
			/// <summary>
			/// The &amp;&amp; short-circuits, so once the field is set Values is not read at all,
			/// and a cached id keeps being returned even if the asset later stops resolving.
			/// </summary>
			public static WindowID Options { get { if (options == null && Values != null) options = (WindowID) Values.GetEnumItem("6f83a9be4ad7490b91a0cf6d1177091a"); return options; } }
			private static WindowID friendsList;
			public static WindowID FriendsList { get { if (friendsList == null && Values != null) friendsList = (WindowID) Values.GetEnumItem("7ec9f405c6b84b3daba5167b8a624960"); return friendsList; } }
			private static WindowID blog;
			public static WindowID Blog { get { if (blog == null && Values != null) blog = (WindowID) Values.GetEnumItem("4363a71e66794cd885c774a4e703171b"); return blog; } }
			private static WindowID tutorialOutro;
			public static WindowID TutorialOutro { get { if (tutorialOutro == null && Values != null) tutorialOutro = (WindowID) Values.GetEnumItem("20528ed05ae64c92a19b87f781e76084"); return tutorialOutro; } }
			private static WindowID tutorialIntro;
			/// <summary>
			/// Each property is independent: finding one id says nothing about whether another in
			/// the same asset resolves.
			/// </summary>
			public static WindowID TutorialIntro { get { if (tutorialIntro == null && Values != null) tutorialIntro = (WindowID) Values.GetEnumItem("263b629717024f6eb409ed2dcbae6385"); return tutorialIntro; } }
			private static WindowID inventory;
			public static WindowID Inventory { get { if (inventory == null && Values != null) inventory = (WindowID) Values.GetEnumItem("b645060674b8470c818b7ff1a132c225"); return inventory; } }
			private static WindowID recipeResults;
			public static WindowID RecipeResults { get { if (recipeResults == null && Values != null) recipeResults = (WindowID) Values.GetEnumItem("73ef3cc9aab944a3954db372b915bc58"); return recipeResults; } }
			private static WindowID tableCustomization;
			public static WindowID TableCustomization { get { if (tableCustomization == null && Values != null) tableCustomization = (WindowID) Values.GetEnumItem("44e5a3611ba640fb921e6549602d3844"); return tableCustomization; } }
			private static WindowID blogCreation;
			public static WindowID BlogCreation { get { if (blogCreation == null && Values != null) blogCreation = (WindowID) Values.GetEnumItem("1c00dc634206468ca30430180435902c"); return blogCreation; } }
			private static WindowID avatarCreation;
			public static WindowID AvatarCreation { get { if (avatarCreation == null && Values != null) avatarCreation = (WindowID) Values.GetEnumItem("e0406135b0d74498bc568f184556bdf6"); return avatarCreation; } }
			private static WindowID reward;
			public static WindowID Reward { get { if (reward == null && Values != null) reward = (WindowID) Values.GetEnumItem("577618eb25254265aff1f9816287607d"); return reward; } }
			private static WindowID recipeSelection;
			public static WindowID RecipeSelection { get { if (recipeSelection == null && Values != null) recipeSelection = (WindowID) Values.GetEnumItem("43dfe8cf552941c58e639d9b97e1d5b9"); return recipeSelection; } }
			private static WindowID recipeDetails;
			public static WindowID RecipeDetails { get { if (recipeDetails == null && Values != null) recipeDetails = (WindowID) Values.GetEnumItem("f2c02784249f4004aec07267d1dacdf8"); return recipeDetails; } }
			private static WindowID guestInvite;
			public static WindowID GuestInvite { get { if (guestInvite == null && Values != null) guestInvite = (WindowID) Values.GetEnumItem("f4afd89b2ebd4535a5314bcafb9e4d92"); return guestInvite; } }
			private static WindowID dishInventory;
			public static WindowID DishInventory { get { if (dishInventory == null && Values != null) dishInventory = (WindowID) Values.GetEnumItem("76b8c87faa5249a1bd1d0ca2f42de550"); return dishInventory; } }
			private static WindowID cuisineSelection;
			/// <summary>
			/// A failed cast throws InvalidCastException from this getter on every read, since
			/// nothing is cached until the cast succeeds.
			/// </summary>
			public static WindowID CuisineSelection { get { if (cuisineSelection == null && Values != null) cuisineSelection = (WindowID) Values.GetEnumItem("f37eeef9dfd54fae8b84428cf628100c"); return cuisineSelection; } }
		}
		// GENERATED END
	}

	/// <summary>
	/// The enum asset listing the top-level window ids.
	/// </summary>
	public class WindowIDs : Enum<WindowID>
	{
	}
}
