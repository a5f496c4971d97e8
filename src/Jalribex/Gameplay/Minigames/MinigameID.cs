/*
 * Gives each minigame an entry in an enumeration that EnumRegistry holds. Each entry is a
 * serialized asset that carries the environment button that starts it and an optional display-name
 * key. Static accessors fetch the enumeration and each named entry on first use and cache them.
 * Other parts of this partial class add the icon, which comes from the environment button, and the
 * scene controller, which MinigameService looks up by this entry.
 */
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Localizations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// A minigame: its window carries this ID, its controller is registered with the
	/// MinigameService, and its environment button starts it from the kitchen.
	/// </summary>
	public partial class MinigameID : WindowID
	{
		/// <summary>
		/// The GUITexture property in the other part of this class reads its icon from this button,
		/// so an unset button leaves the minigame without a picture.
		/// </summary>
		[SerializeField]
		private EnvironmentButtonID environmentButtonID;

		/// <summary>
		/// A null or empty value counts as unset, and DisplayName then builds its key from Name.
		/// </summary>
		[SerializeField]
		private string displayNameLocalizationKey;

		/// <summary>
		/// Read-only, so the button can only be set on the serialized asset.
		/// </summary>
		public EnvironmentButtonID EnvironmentButtonID { get { return environmentButtonID; } }

		/// <summary>
		/// An empty key falls back to "Minigame" plus the name, e.g. "MinigameKneading".
		/// </summary>
		public string DisplayName
		{
			// The key is localized on every read and the text is never cached, so a change of
			// language shows on the next read.
			get { return Localization.Localize( string.IsNullOrEmpty( displayNameLocalizationKey ) ? "Minigame" + Name : displayNameLocalizationKey ); }
		}

		/// <summary>
		/// These fields cache the accessors below. Each starts as null and is filled on the first
		/// lookup that finds something.
		/// </summary>
		private static MinigameIDs values;
		private static MinigameID ingredientSorting;
		private static MinigameID mixing;
		private static MinigameID kneading;
		private static MinigameID rolling;
		private static MinigameID grating;
		private static MinigameID slicing;
		private static MinigameID chopping;
		private static MinigameID baking;
		private static MinigameID boiling;
		private static MinigameID combining;
		private static MinigameID pastaMaking;
		private static MinigameID refrigerating;
		private static MinigameID processing;
		private static MinigameID straining;
		private static MinigameID blending;
		private static MinigameID peeling;
		private static MinigameID wrapping;
		private static MinigameID resting;
		private static MinigameID whisking;

		/// <summary>
		/// The enumeration is cached only once the lookup returns a value. If EnumRegistry gives
		/// null, the lookup is tried again on the next read.
		/// </summary>
		public static MinigameIDs Values { get { if (values == null) values = (MinigameIDs) EnumRegistry.GetEnum("83812986ea4c4baf8574566115c70f2b"); return values; } }
		/// <summary>
		/// This getter checks Values before the lookup, so it returns null instead of throwing when
		/// the registry has no enumeration yet. On the first read with the enumeration present,
		/// GetEnumItem's result is cast and cached, and later reads return the field directly. The
		/// cast is explicit, so an item of another type throws InvalidCastException. A null result
		/// is looked up again on the next read.
		/// </summary>
		public static MinigameID IngredientSorting { get { if (ingredientSorting == null && Values != null) ingredientSorting = (MinigameID) Values.GetEnumItem("a5b35a0dfc334378af70927e70cfd1de"); return ingredientSorting; } }
		public static MinigameID Mixing { get { if (mixing == null && Values != null) mixing = (MinigameID) Values.GetEnumItem("6a3d50dca9c747969380bb9e46daca19"); return mixing; } }
		public static MinigameID Kneading { get { if (kneading == null && Values != null) kneading = (MinigameID) Values.GetEnumItem("49fe2f4cafc5409e9d3a5787ce0da5e9"); return kneading; } }
		public static MinigameID Rolling { get { if (rolling == null && Values != null) rolling = (MinigameID) Values.GetEnumItem("b5fc2678ab01499897395d860631459c"); return rolling; } }
		public static MinigameID Grating { get { if (grating == null && Values != null) grating = (MinigameID) Values.GetEnumItem("93d956546e984bf7b86ceb592f2bfab7"); return grating; } }
		public static MinigameID Slicing { get { if (slicing == null && Values != null) slicing = (MinigameID) Values.GetEnumItem("5f49deecbc554908b633b40fadf067a7"); return slicing; } }
		public static MinigameID Chopping { get { if (chopping == null && Values != null) chopping = (MinigameID) Values.GetEnumItem("73b316c8770148c0a809f09cbba4c709"); return chopping; } }
		public static MinigameID Baking { get { if (baking == null && Values != null) baking = (MinigameID) Values.GetEnumItem("dcdecc8ed74f4bf19c7f4da03ac9ac21"); return baking; } }
		public static MinigameID Boiling { get { if (boiling == null && Values != null) boiling = (MinigameID) Values.GetEnumItem("8af5d73ff0144ee68b55bfc4a84d625b"); return boiling; } }
		public static MinigameID Combining { get { if (combining == null && Values != null) combining = (MinigameID) Values.GetEnumItem("81f44c664f2640f09f616f75aca64ee6"); return combining; } }
		public static MinigameID PastaMaking { get { if (pastaMaking == null && Values != null) pastaMaking = (MinigameID) Values.GetEnumItem("63c0c5729eda4fedabf044f82f065228"); return pastaMaking; } }
		public static MinigameID Refrigerating { get { if (refrigerating == null && Values != null) refrigerating = (MinigameID) Values.GetEnumItem("019d59568f984c8f9597bed84d72198b"); return refrigerating; } }
		public static MinigameID Processing { get { if (processing == null && Values != null) processing = (MinigameID) Values.GetEnumItem("dc00db2fb52442aca1f42f87ed64e2ed"); return processing; } }
		public static MinigameID Straining { get { if (straining == null && Values != null) straining = (MinigameID) Values.GetEnumItem("5d35720b62c842d9b31acb3e37cddc4e"); return straining; } }
		public static MinigameID Blending { get { if (blending == null && Values != null) blending = (MinigameID) Values.GetEnumItem("599da190154d46df88a5702255e9b896"); return blending; } }
		public static MinigameID Peeling { get { if (peeling == null && Values != null) peeling = (MinigameID) Values.GetEnumItem("bd50df4baa6840f09046f2813a1a5b59"); return peeling; } }
		public static MinigameID Wrapping { get { if (wrapping == null && Values != null) wrapping = (MinigameID) Values.GetEnumItem("b1dda5dbd3e3472db674d6a39f03ed3c"); return wrapping; } }
		public static MinigameID Resting { get { if (resting == null && Values != null) resting = (MinigameID) Values.GetEnumItem("56e25ef7c81f4fe2948b9fbf8dfeaaaa"); return resting; } }
		/// <summary>
		/// Works like the getters above it. Because each entry caches separately, reading one entry
		/// never loads the others.
		/// </summary>
		public static MinigameID Whisking { get { if (whisking == null && Values != null) whisking = (MinigameID) Values.GetEnumItem("f0d6a953e2fb472eba18fe36e0c82bc7"); return whisking; } }
	}
}
