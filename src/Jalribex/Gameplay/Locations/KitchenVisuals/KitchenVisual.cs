/*
 * Defines the kitchen visual item type and exposes every entry of the registry-backed
 * KitchenVisuals enum as a static property of that type. Values fetches the enum from EnumRegistry
 * by a fixed key on first use. Each item property then looks up its own entry in that enum by a
 * per-item key and caches the result in a private static field. Each instance carries serialized
 * configuration (localization key, initial lock state, unlock level) and runtime state (a
 * non-serialized reward flag, a presentation prefab and a snapshot image built from that prefab on
 * demand). Lock and seen-as-unlocked queries are forwarded to LocalPlayer.Instance, with fixed
 * answers when no local player exists.
 */
using UnityEngine;
using Pelsara.Localizations;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.Snapshots.Camera;
using Pelsara.Framework.ResourceAssets;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Framework.UserData;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.ResourceAssets.Types;

namespace Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals
{
	/// <summary>
	/// Each instance is one item of the KitchenVisuals enum. The static properties below do not
	/// construct instances: they fetch items from that enum and cache them, so once an item
	/// resolves, repeated reads of its property return the same object.
	/// </summary>
	public class KitchenVisual : LocationID
	{
		/// <summary>
		/// Enum values holding all visual kitchen products
		/// </summary>
		private static KitchenVisuals values;
		/// <summary>
		/// The enum is resolved lazily. The first read calls EnumRegistry.GetEnum with the fixed
		/// key and casts the result to KitchenVisuals. If the registry holds something of another
		/// type, that explicit cast throws InvalidCastException.
		/// </summary>
		public static KitchenVisuals Values
		{
			get
			{
				// Null is the only marker for "not loaded". A null result from the registry is not
				// remembered, so every read retries the lookup, and every item property below
				// returns null until the registry can supply the enum.
				if (values == null)
				{
					values = (KitchenVisuals)Framework.Enums.EnumRegistry.GetEnum("e228fa8fb83c8a14db5e7145c82a1d65");
				}
				return values;
			}
		}
		/// <summary>
		/// A static field for each entry in the KitchenVisuals enum
		/// </summary>
		private static KitchenVisual aCandlesAndBoard;
		/// <summary>
		/// All item accessors follow this pattern. When the cached field is null and Values
		/// resolves, the item is fetched by its own key and stored. The field test runs first, so
		/// after caching the enum is not touched again. If Values is null, the property returns
		/// null without caching, and a later read can still succeed.
		/// </summary>
		public static KitchenVisual ACandlesAndBoard
		{
			get
			{
				if (aCandlesAndBoard == null && Values != null)
				{
					// The GetEnumItem result is cast directly. A null result stays uncached and is
					// looked up again on the next read. An item of a type other than KitchenVisual
					// throws InvalidCastException here instead of returning null.
					aCandlesAndBoard = (KitchenVisual)Values.GetEnumItem("0fedff3703c4ad74c91d298aa66c874c");
				}
				return aCandlesAndBoard;
			}
		}

		private static KitchenVisual aUnicornHead;
		/// <summary>
		/// Each property owns its private backing field, so resolving one item never resolves, or
		/// depends on, any other item.
		/// </summary>
		public static KitchenVisual AUnicornHead
		{
			get
			{
				if (aUnicornHead == null && Values != null)
				{
					aUnicornHead = (KitchenVisual)Values.GetEnumItem("4086d3c442d2a3247b6983dd6b888a7b");
				}
				return aUnicornHead;
			}
		}

		private static KitchenVisual aFlowers;
		/// <summary>
		/// Once cached, a read costs a single null comparison. The Values getter and the registry
		/// are only consulted while the field is still null.
		/// </summary>
		public static KitchenVisual AFlowers
		{
			get
			{
				if (aFlowers == null && Values != null)
				{
					aFlowers = (KitchenVisual)Values.GetEnumItem("c3b939215e1aa2647b88c523f847eae4");
				}
				return aFlowers;
			}
		}

		private static KitchenVisual aSaraOldEmptyPicture;
		public static KitchenVisual ASaraOldEmptyPicture
		{
			get
			{
				if (aSaraOldEmptyPicture == null && Values != null)
				{
					aSaraOldEmptyPicture = (KitchenVisual)Values.GetEnumItem("bee4615491f5aa1429701eb860ed7d5f");
				}
				return aSaraOldEmptyPicture;
			}
		}

		private static KitchenVisual aNoteScroll;
		public static KitchenVisual ANoteScroll
		{
			get
			{
				if (aNoteScroll == null && Values != null)
				{
					aNoteScroll = (KitchenVisual)Values.GetEnumItem("14e541e230f05db4bb792abcc014d6e7");
				}
				return aNoteScroll;
			}
		}

		private static KitchenVisual aPlantFloor;
		/// <summary>
		/// APlantFloor, BPlantFloor and EPlantFloor differ only by their prefix. Each has its own
		/// key and field, so changing the prefix selects a different enum item.
		/// </summary>
		public static KitchenVisual APlantFloor
		{
			get
			{
				if (aPlantFloor == null && Values != null)
				{
					aPlantFloor = (KitchenVisual)Values.GetEnumItem("a7551826f8efb03409349637c0736476");
				}
				return aPlantFloor;
			}
		}

		private static KitchenVisual aStool;
		/// <summary>
		/// Reading any item property may be the first access to Values, so the registry lookup for
		/// the whole enum can be triggered from here rather than from Values directly.
		/// </summary>
		public static KitchenVisual AStool
		{
			get
			{
				if (aStool == null && Values != null)
				{
					aStool = (KitchenVisual)Values.GetEnumItem("9c7a3e3b5f41acf449cda95bf042a694");
				}
				return aStool;
			}
		}

		private static KitchenVisual aCoatHatShooperBag;
		public static KitchenVisual ACoatHatShooperBag
		{
			get
			{
				if (aCoatHatShooperBag == null && Values != null)
				{
					aCoatHatShooperBag = (KitchenVisual)Values.GetEnumItem("cdba83aa6a8497d409f3835458c60703");
				}
				return aCoatHatShooperBag;
			}
		}

		private static KitchenVisual aCoatRack;
		public static KitchenVisual ACoatRack
		{
			get
			{
				if (aCoatRack == null && Values != null)
				{
					aCoatRack = (KitchenVisual)Values.GetEnumItem("8f6c6d6151488f14983fa391832075a5");
				}
				return aCoatRack;
			}
		}

		private static KitchenVisual aDoormat;
		public static KitchenVisual ADoormat
		{
			get
			{
				if (aDoormat == null && Values != null)
				{
					aDoormat = (KitchenVisual)Values.GetEnumItem("7074b6ccca80bfc4f84471fb2a2b03f5");
				}
				return aDoormat;
			}
		}

		private static KitchenVisual aMail;
		public static KitchenVisual AMail
		{
			get
			{
				if (aMail == null && Values != null)
				{
					aMail = (KitchenVisual)Values.GetEnumItem("914485f510d5efa438d27c05ba60ab2e");
				}
				return aMail;
			}
		}

		private static KitchenVisual aUmbrellas;
		public static KitchenVisual AUmbrellas
		{
			get
			{
				if (aUmbrellas == null && Values != null)
				{
					aUmbrellas = (KitchenVisual)Values.GetEnumItem("d57aa845e65f1ac47820d48533ddb013");
				}
				return aUmbrellas;
			}
		}

		private static KitchenVisual bPlantWindow;
		/// <summary>
		/// Properties carry letter prefixes in their names, but only the key passed to GetEnumItem
		/// decides which item is returned. The prefix plays no part in the lookup in this class.
		/// </summary>
		public static KitchenVisual BPlantWindow
		{
			get
			{
				if (bPlantWindow == null && Values != null)
				{
					bPlantWindow = (KitchenVisual)Values.GetEnumItem("dcaa027771dc1ae44971d3997a61c202");
				}
				return bPlantWindow;
			}
		}

		private static KitchenVisual bPlantFloor;
		public static KitchenVisual BPlantFloor
		{
			get
			{
				if (bPlantFloor == null && Values != null)
				{
					bPlantFloor = (KitchenVisual)Values.GetEnumItem("48a71554e3c8e6a4bb273dc989a83102");
				}
				return bPlantFloor;
			}
		}

		private static KitchenVisual bFridgeNotesDrawing;
		public static KitchenVisual BFridgeNotesDrawing
		{
			get
			{
				if (bFridgeNotesDrawing == null && Values != null)
				{
					bFridgeNotesDrawing = (KitchenVisual)Values.GetEnumItem("a521244ce70c96d43b1d8a0155ff948e");
				}
				return bFridgeNotesDrawing;
			}
		}

		private static KitchenVisual bWindowLamellae;
		/// <summary>
		/// BWindowLamellae and CWindowLamellae share a base name yet use different keys and fields,
		/// so they resolve to separate items.
		/// </summary>
		public static KitchenVisual BWindowLamellae
		{
			get
			{
				if (bWindowLamellae == null && Values != null)
				{
					bWindowLamellae = (KitchenVisual)Values.GetEnumItem("7598c31f404178a44a33da04ffbc81d0");
				}
				return bWindowLamellae;
			}
		}

		private static KitchenVisual cShelf1Shelf2;
		public static KitchenVisual CShelf1Shelf2
		{
			get
			{
				if (cShelf1Shelf2 == null && Values != null)
				{
					cShelf1Shelf2 = (KitchenVisual)Values.GetEnumItem("1d3d2b84623b47a4db38db9d7d96ec71");
				}
				return cShelf1Shelf2;
			}
		}

		private static KitchenVisual cShelf3;
		public static KitchenVisual CShelf3
		{
			get
			{
				if (cShelf3 == null && Values != null)
				{
					cShelf3 = (KitchenVisual)Values.GetEnumItem("215495d16d16dec4cb519af5b2541a0d");
				}
				return cShelf3;
			}
		}

		private static KitchenVisual cFlowerPots;
		public static KitchenVisual CFlowerPots
		{
			get
			{
				if (cFlowerPots == null && Values != null)
				{
					cFlowerPots = (KitchenVisual)Values.GetEnumItem("7dbc6f676ba843f4caf18aa60f585767");
				}
				return cFlowerPots;
			}
		}

		private static KitchenVisual cBoxesPlates;
		public static KitchenVisual CBoxesPlates
		{
			get
			{
				if (cBoxesPlates == null && Values != null)
				{
					cBoxesPlates = (KitchenVisual)Values.GetEnumItem("fef47722533eeb84683cdfbeaf3fde91");
				}
				return cBoxesPlates;
			}
		}

		private static KitchenVisual cWaterJug;
		public static KitchenVisual CWaterJug
		{
			get
			{
				if (cWaterJug == null && Values != null)
				{
					cWaterJug = (KitchenVisual)Values.GetEnumItem("c0b5ebfb1cda4244dac473edd91750e1");
				}
				return cWaterJug;
			}
		}

		private static KitchenVisual cLargeSpicePots;
		public static KitchenVisual CLargeSpicePots
		{
			get
			{
				if (cLargeSpicePots == null && Values != null)
				{
					cLargeSpicePots = (KitchenVisual)Values.GetEnumItem("49647f5e299b8fa46b1d7c51df9d831b");
				}
				return cLargeSpicePots;
			}
		}

		private static KitchenVisual cSpiceJars;
		public static KitchenVisual CSpiceJars
		{
			get
			{
				if (cSpiceJars == null && Values != null)
				{
					cSpiceJars = (KitchenVisual)Values.GetEnumItem("e526d10a1e7871f47b04b4c0a20ed9fd");
				}
				return cSpiceJars;
			}
		}

		private static KitchenVisual cKitchenTools;
		public static KitchenVisual CKitchenTools
		{
			get
			{
				if (cKitchenTools == null && Values != null)
				{
					cKitchenTools = (KitchenVisual)Values.GetEnumItem("7ec1f2ade8e423b46bd75f6e98a1730a");
				}
				return cKitchenTools;
			}
		}

		private static KitchenVisual cHerbsWindow;
		public static KitchenVisual CHerbsWindow
		{
			get
			{
				if (cHerbsWindow == null && Values != null)
				{
					cHerbsWindow = (KitchenVisual)Values.GetEnumItem("fc4323f84cfd6a542944816cbcec3ce5");
				}
				return cHerbsWindow;
			}
		}

		private static KitchenVisual cHawaiiGirl;
		public static KitchenVisual CHawaiiGirl
		{
			get
			{
				if (cHawaiiGirl == null && Values != null)
				{
					cHawaiiGirl = (KitchenVisual)Values.GetEnumItem("d70295bd0a3448642832b8927ad72da9");
				}
				return cHawaiiGirl;
			}
		}

		private static KitchenVisual cVegetableCrates;
		public static KitchenVisual CVegetableCrates
		{
			get
			{
				if (cVegetableCrates == null && Values != null)
				{
					cVegetableCrates = (KitchenVisual)Values.GetEnumItem("3344f6a33d406cc42a59b3f3650c026c");
				}
				return cVegetableCrates;
			}
		}

		private static KitchenVisual cWindowLamellae;
		public static KitchenVisual CWindowLamellae
		{
			get
			{
				if (cWindowLamellae == null && Values != null)
				{
					cWindowLamellae = (KitchenVisual)Values.GetEnumItem("893c66229b24f4b4b9d8d5d39955ff6a");
				}
				return cWindowLamellae;
			}
		}

		private static KitchenVisual dCopperPanAndGrater;
		public static KitchenVisual DCopperPanAndGrater
		{
			get
			{
				if (dCopperPanAndGrater == null && Values != null)
				{
					dCopperPanAndGrater = (KitchenVisual)Values.GetEnumItem("4e635292d4a27864ea73a68f1a2d47b4");
				}
				return dCopperPanAndGrater;
			}
		}

		private static KitchenVisual dOvenTowel;
		public static KitchenVisual DOvenTowel
		{
			get
			{
				if (dOvenTowel == null && Values != null)
				{
					dOvenTowel = (KitchenVisual)Values.GetEnumItem("55704142e5187e04d8cceee552954524");
				}
				return dOvenTowel;
			}
		}

		private static KitchenVisual dCupckageThingles;
		public static KitchenVisual DCupckageThingles
		{
			get
			{
				if (dCupckageThingles == null && Values != null)
				{
					dCupckageThingles = (KitchenVisual)Values.GetEnumItem("8efe563e3eabf794fbaab437011a38c6");
				}
				return dCupckageThingles;
			}
		}

		private static KitchenVisual dPhotoAndTimer;
		public static KitchenVisual DPhotoAndTimer
		{
			get
			{
				if (dPhotoAndTimer == null && Values != null)
				{
					dPhotoAndTimer = (KitchenVisual)Values.GetEnumItem("6949c4179020c8e4bbb3d7ce98f64114");
				}
				return dPhotoAndTimer;
			}
		}

		private static KitchenVisual dBaskets;
		public static KitchenVisual DBaskets
		{
			get
			{
				if (dBaskets == null && Values != null)
				{
					dBaskets = (KitchenVisual)Values.GetEnumItem("ba4e79972c8b8a0428af0ea14847f0dc");
				}
				return dBaskets;
			}
		}

		private static KitchenVisual dCoffeeCupsWoodenSpoon;
		public static KitchenVisual DCoffeeCupsWoodenSpoon
		{
			get
			{
				if (dCoffeeCupsWoodenSpoon == null && Values != null)
				{
					dCoffeeCupsWoodenSpoon = (KitchenVisual)Values.GetEnumItem("4a3ecb32f4083114b835a44c15873f78");
				}
				return dCoffeeCupsWoodenSpoon;
			}
		}

		private static KitchenVisual dShelf4;
		public static KitchenVisual DShelf4
		{
			get
			{
				if (dShelf4 == null && Values != null)
				{
					dShelf4 = (KitchenVisual)Values.GetEnumItem("7fdebf19c60f64a4e95ed33987c03aaa");
				}
				return dShelf4;
			}
		}

		private static KitchenVisual dDonutClock;
		public static KitchenVisual DDonutClock
		{
			get
			{
				if (dDonutClock == null && Values != null)
				{
					dDonutClock = (KitchenVisual)Values.GetEnumItem("ecbc17a966b30a14693aba05c780d720");
				}
				return dDonutClock;
			}
		}

		private static KitchenVisual dCuttingBoardsAndBooks;
		public static KitchenVisual DCuttingBoardsAndBooks
		{
			get
			{
				if (dCuttingBoardsAndBooks == null && Values != null)
				{
					dCuttingBoardsAndBooks = (KitchenVisual)Values.GetEnumItem("cd70f15c3d73bdb45b95b503605e91b4");
				}
				return dCuttingBoardsAndBooks;
			}
		}

		private static KitchenVisual dChalkBoard;
		public static KitchenVisual DChalkBoard
		{
			get
			{
				if (dChalkBoard == null && Values != null)
				{
					dChalkBoard = (KitchenVisual)Values.GetEnumItem("8e46ee6cb7c7de14c97e40cb95869944");
				}
				return dChalkBoard;
			}
		}

		private static KitchenVisual dKitchenTowel;
		public static KitchenVisual DKitchenTowel
		{
			get
			{
				if (dKitchenTowel == null && Values != null)
				{
					dKitchenTowel = (KitchenVisual)Values.GetEnumItem("c160d6ad70539ea45a4eeccc2f30cb03");
				}
				return dKitchenTowel;
			}
		}

		private static KitchenVisual dKitchenSoap;
		public static KitchenVisual DKitchenSoap
		{
			get
			{
				if (dKitchenSoap == null && Values != null)
				{
					dKitchenSoap = (KitchenVisual)Values.GetEnumItem("29bc3ea7f93e92746b5f316f27659ab4");
				}
				return dKitchenSoap;
			}
		}

		private static KitchenVisual dPaperKitchen;
		public static KitchenVisual DPaperKitchen
		{
			get
			{
				if (dPaperKitchen == null && Values != null)
				{
					dPaperKitchen = (KitchenVisual)Values.GetEnumItem("19571a2ad3b04ca48b867d6ad529353b");
				}
				return dPaperKitchen;
			}
		}

		private static KitchenVisual dTeapotAndFramedCatPicture;
		public static KitchenVisual DTeapotAndFramedCatPicture
		{
			get
			{
				if (dTeapotAndFramedCatPicture == null && Values != null)
				{
					dTeapotAndFramedCatPicture = (KitchenVisual)Values.GetEnumItem("45ba1b424da065645a45a82d30d9bad0");
				}
				return dTeapotAndFramedCatPicture;
			}
		}

		private static KitchenVisual eClipBoardStickyNotes;
		/// <summary>
		/// A cached item stays in its static field for the life of the loaded domain. Nothing in
		/// this class clears these fields, so items already read are kept even if the registry
		/// later supplies a different enum.
		/// </summary>
		public static KitchenVisual EClipBoardStickyNotes
		{
			get
			{
				if (eClipBoardStickyNotes == null && Values != null)
				{
					eClipBoardStickyNotes = (KitchenVisual)Values.GetEnumItem("7f6e17bb229623d4ca665a0c9e1cdff8");
				}
				return eClipBoardStickyNotes;
			}
		}

		private static KitchenVisual eIceCreamSticky;
		public static KitchenVisual EIceCreamSticky
		{
			get
			{
				if (eIceCreamSticky == null && Values != null)
				{
					eIceCreamSticky = (KitchenVisual)Values.GetEnumItem("7fb4f0fa1adbbbe45b83e261917c89ed");
				}
				return eIceCreamSticky;
			}
		}

		private static KitchenVisual eShelf5Shelf6;
		public static KitchenVisual EShelf5Shelf6
		{
			get
			{
				if (eShelf5Shelf6 == null && Values != null)
				{
					eShelf5Shelf6 = (KitchenVisual)Values.GetEnumItem("026309feecf817446b8307b4dc37ed99");
				}
				return eShelf5Shelf6;
			}
		}

		private static KitchenVisual eBoxes;
		public static KitchenVisual EBoxes
		{
			get
			{
				if (eBoxes == null && Values != null)
				{
					eBoxes = (KitchenVisual)Values.GetEnumItem("fddac54836952734a9beb8aeef8cd689");
				}
				return eBoxes;
			}
		}

		private static KitchenVisual eCactusAndBooks;
		public static KitchenVisual ECactusAndBooks
		{
			get
			{
				if (eCactusAndBooks == null && Values != null)
				{
					eCactusAndBooks = (KitchenVisual)Values.GetEnumItem("316703d6477ca4c47933db5a8f291c07");
				}
				return eCactusAndBooks;
			}
		}

		private static KitchenVisual eMoreBooks;
		public static KitchenVisual EMoreBooks
		{
			get
			{
				if (eMoreBooks == null && Values != null)
				{
					eMoreBooks = (KitchenVisual)Values.GetEnumItem("53698fee40942db47a05e8996fe8ec35");
				}
				return eMoreBooks;
			}
		}

		private static KitchenVisual eButterfly;
		public static KitchenVisual EButterfly
		{
			get
			{
				if (eButterfly == null && Values != null)
				{
					eButterfly = (KitchenVisual)Values.GetEnumItem("76084dda75d7a614ea5e3ac569005faa");
				}
				return eButterfly;
			}
		}

		private static KitchenVisual eGlobe;
		public static KitchenVisual EGlobe
		{
			get
			{
				if (eGlobe == null && Values != null)
				{
					eGlobe = (KitchenVisual)Values.GetEnumItem("e6a9f79f1e7d6744f97291383e15a621");
				}
				return eGlobe;
			}
		}

		private static KitchenVisual ePhotos;
		public static KitchenVisual EPhotos
		{
			get
			{
				if (ePhotos == null && Values != null)
				{
					ePhotos = (KitchenVisual)Values.GetEnumItem("f29cb52d7500d4a4b89436befcca4e77");
				}
				return ePhotos;
			}
		}

		private static KitchenVisual eLeiaBook;
		public static KitchenVisual ELeiaBook
		{
			get
			{
				if (eLeiaBook == null && Values != null)
				{
					eLeiaBook = (KitchenVisual)Values.GetEnumItem("6d8559cdb683a354f998246d014ee6b7");
				}
				return eLeiaBook;
			}
		}

		private static KitchenVisual eSling;
		public static KitchenVisual ESling
		{
			get
			{
				if (eSling == null && Values != null)
				{
					eSling = (KitchenVisual)Values.GetEnumItem("f5ae25ad9677a77409b2a46559e3f885");
				}
				return eSling;
			}
		}

		private static KitchenVisual ePlantFloor;
		public static KitchenVisual EPlantFloor
		{
			get
			{
				if (ePlantFloor == null && Values != null)
				{
					ePlantFloor = (KitchenVisual)Values.GetEnumItem("f712cbfdb3e94ea4f9fb960c7cb6a123");
				}
				return ePlantFloor;
			}
		}

		private static KitchenVisual eMatineeS;
		public static KitchenVisual EMatineeS
		{
			get
			{
				if (eMatineeS == null && Values != null)
				{
					eMatineeS = (KitchenVisual)Values.GetEnumItem("2b059c66241787a4db28d20196810b92");
				}
				return eMatineeS;
			}
		}

		private static KitchenVisual fCarpet;
		public static KitchenVisual FCarpet
		{
			get
			{
				if (fCarpet == null && Values != null)
				{
					fCarpet = (KitchenVisual)Values.GetEnumItem("22b58a7f0a38e224a8983e815a1580b8");
				}
				return fCarpet;
			}
		}

		private static KitchenVisual fPaintingRocketIteCream;
		public static KitchenVisual FPaintingRocketIteCream
		{
			get
			{
				if (fPaintingRocketIteCream == null && Values != null)
				{
					fPaintingRocketIteCream = (KitchenVisual)Values.GetEnumItem("2cb5d90252fd9fc4b9ff921e2552b1ae");
				}
				return fPaintingRocketIteCream;
			}
		}

		private static KitchenVisual fShelf7;
		public static KitchenVisual FShelf7
		{
			get
			{
				if (fShelf7 == null && Values != null)
				{
					fShelf7 = (KitchenVisual)Values.GetEnumItem("1392e5b2e4886cb45a4a5b8cae27dfa6");
				}
				return fShelf7;
			}
		}

		private static KitchenVisual fCurtains;
		public static KitchenVisual FCurtains
		{
			get
			{
				if (fCurtains == null && Values != null)
				{
					fCurtains = (KitchenVisual)Values.GetEnumItem("0e53f540bb60e1b4c98c99c92dd841e5");
				}
				return fCurtains;
			}
		}

		private static KitchenVisual fIcemanAndEiffelTower;
		public static KitchenVisual FIcemanAndEiffelTower
		{
			get
			{
				if (fIcemanAndEiffelTower == null && Values != null)
				{
					fIcemanAndEiffelTower = (KitchenVisual)Values.GetEnumItem("3a525cd1ec23ad042a0b1b6cddb59c8d");
				}
				return fIcemanAndEiffelTower;
			}
		}

		private static KitchenVisual fPlantsAndBooks;
		public static KitchenVisual FPlantsAndBooks
		{
			get
			{
				if (fPlantsAndBooks == null && Values != null)
				{
					fPlantsAndBooks = (KitchenVisual)Values.GetEnumItem("6f49ddc6b9c1e89498e593399808108b");
				}
				return fPlantsAndBooks;
			}
		}

		private static KitchenVisual eAmarasBook;
		/// <summary>
		/// From here on, items appear out of prefix order. Declaration order has no effect, since
		/// each property resolves independently by its key.
		/// </summary>
		public static KitchenVisual EAmarasBook
		{
			get
			{
				if (eAmarasBook == null && Values != null)
				{
					eAmarasBook = (KitchenVisual)Values.GetEnumItem("c81074cb7ade19b4a9848f2211d71701");
				}
				return eAmarasBook;
			}
		}

		private static KitchenVisual bCarnivorousPlant;
		public static KitchenVisual BCarnivorousPlant
		{
			get
			{
				if (bCarnivorousPlant == null && Values != null)
				{
					bCarnivorousPlant = (KitchenVisual)Values.GetEnumItem("4be099218eb7f55459e76f9366a3fa38");
				}
				return bCarnivorousPlant;
			}
		}

		private static KitchenVisual dGothicClock;
		public static KitchenVisual DGothicClock
		{
			get
			{
				if (dGothicClock == null && Values != null)
				{
					dGothicClock = (KitchenVisual)Values.GetEnumItem("e270f99940772e34c8d63cfd4470f67e");
				}
				return dGothicClock;
			}
		}

		private static KitchenVisual eElectricGuitar;
		public static KitchenVisual EElectricGuitar
		{
			get
			{
				if (eElectricGuitar == null && Values != null)
				{
					eElectricGuitar = (KitchenVisual)Values.GetEnumItem("6def38ae7cb76434c82ad7141db1c28b");
				}
				return eElectricGuitar;
			}
		}

		private static KitchenVisual dMagnetBoard;
		public static KitchenVisual DMagnetBoard
		{
			get
			{
				if (dMagnetBoard == null && Values != null)
				{
					dMagnetBoard = (KitchenVisual)Values.GetEnumItem("db63d669938c9124c951d8686691ae22");
				}
				return dMagnetBoard;
			}
		}

		private static KitchenVisual fPaintingHepburn;
		public static KitchenVisual FPaintingHepburn
		{
			get
			{
				if (fPaintingHepburn == null && Values != null)
				{
					fPaintingHepburn = (KitchenVisual)Values.GetEnumItem("78a552fdf075d2d4589098d47513ad85");
				}
				return fPaintingHepburn;
			}
		}

		private static KitchenVisual aBarrysPicture;
		public static KitchenVisual ABarrysPicture
		{
			get
			{
				if (aBarrysPicture == null && Values != null)
				{
					aBarrysPicture = (KitchenVisual)Values.GetEnumItem("1a1d6d3022c97774799c2c289bec780b");
				}
				return aBarrysPicture;
			}
		}

		private static KitchenVisual aWeirdSculture;
		/// <summary>
		/// A new item property needs its own private static field. If two properties shared one
		/// field, whichever was read first would decide what both return.
		/// </summary>
		public static KitchenVisual AWeirdSculture
		{
			get
			{
				if (aWeirdSculture == null && Values != null)
				{
					aWeirdSculture = (KitchenVisual)Values.GetEnumItem("7151450d22625314595d53b815382dbb");
				}
				return aWeirdSculture;
			}
		}

		/// <summary>
		/// Serialized Variables
		/// </summary>
		[SerializeField]
		private string displayNameLocalizationKey;
		/// <summary>
		/// The starting lock state set in the inspector is only exposed through InitialLockState.
		/// IsLocked answers from the player's locks instead and never reads this value.
		/// </summary>
		[SerializeField]
		private LockState initialLockState;

		/// <summary>
		/// Is this a premium visual that is push-rewarded at some point?
		/// </summary>
		[System.NonSerialized]
		private bool isRewarded = false;
		/// <summary>
		/// Property accessor for isRewarded field
		/// </summary>
		public bool IsRewarded { get { return isRewarded; } set { isRewarded = value; } }

		/// <summary>
		/// The product's visual presentation image (loaded on demand)
		/// </summary>
		private SnapshotTexture presentationImage;
		/// <summary>
		/// The product's visual presentation prefab
		/// </summary>
		private ResourcePooledGameObject presentationPrefab;
		/// <summary>
		/// This prefab is assigned at runtime rather than serialized. PresentationGUITexture builds
		/// its image from whatever prefab is set at its first read. Assigning a new prefab later
		/// does not rebuild an image that already exists.
		/// </summary>
		public ResourcePooledGameObject PresentationPrefab { get { return presentationPrefab; } set { presentationPrefab = value; } }
		/// <summary>
		/// The player level at which this visual is unlocked
		/// </summary>
		[SerializeField]
		private int unlockLevel;
		/// <summary>
		/// Subtracts one from the serialized level. For example, an unlockLevel of 5 yields 4, and
		/// an unlockLevel left at 0 yields -1.
		/// </summary>
		public int UnlockAtPlayerLevel { get { return unlockLevel - 1; } }

		private ServiceReference<IUserDataService> userDataService;

		/// <summary>
		/// Localized display name for the visual
		/// </summary>
		public string DisplayName
		{
			// Nothing is cached here, so each read calls Localization.Localize again with the key.
			// The key comes from the inspector or from the default filled in by OnValidate.
			get { return Localization.Localize(displayNameLocalizationKey, true, true, null); }
		}

		/// <summary>
		/// Gets the product's visual thumbnail image
		/// </summary>
		public SnapshotTexture PresentationGUITexture
		{
			get
			{
				// The snapshot is created once and kept in presentationImage. Later reads return
				// that same SnapshotTexture.
				if (presentationImage == null)
				{
					if (!presentationPrefab.IsValid)
					{
						// An invalid prefab is only logged, with this object passed as context so
						// the message points at the asset. Construction still goes ahead below
						// with that same prefab.
						Debug.LogError("Recipe has no valid presentationPrefab reference", this);
					}
					// The image is built with the ProductDisplay snapshot camera location and the
					// DishPresentation snapshot size.
					presentationImage = new SnapshotTexture(presentationPrefab, SnapshotCameraLocationID.ProductDisplay, SnapshotSizes.DishPresentation);
				}

				return presentationImage;
			}
		}

		/// <summary>
		/// Has the player seen/touched this particular visual thingy?
		/// </summary>
		public bool UserHasSeenAsUnlocked
		{
			get
			{
				// With no local player, the visual is reported as already seen, and LocalPlayer is
				// not queried.
				if (LocalPlayer.Instance == null)
					return true;

				return LocalPlayer.Instance.GetUserHasSeenAsUnlocked(this);
			}
		}
		/// <summary>
		/// Unlike the getter, this has no fallback for a missing player. It dereferences
		/// LocalPlayer.Instance directly, so a local player must exist before it is called.
		/// </summary>
		public void SetUserHasSeenAsUnlocked(bool hasSeenAsUnlocked)
		{
			LocalPlayer.Instance.SetUserHasSeenAsUnlocked(this, hasSeenAsUnlocked);
		}

		public LockState InitialLockState { get { return initialLockState; } }

		public bool IsLocked
		{
			get
			{
				// With no local player, the visual counts as unlocked. Otherwise the player's
				// Locks collection decides, with this instance as the lookup key.
				if (LocalPlayer.Instance == null)
				{
					return false;
				}

				return LocalPlayer.Instance.Locks.IsLocked(this);
			}
		}

		/// <summary>
		/// Unity calls this in the editor when the asset loads or its inspector values change. Base
		/// validation runs first, then an empty display-name key receives a default.
		/// </summary>
		protected override void OnValidate()
		{
			base.OnValidate();

			if (string.IsNullOrEmpty(displayNameLocalizationKey))
			{
				// The default joins the fixed text and Name with no separator. For example, a Name
				// of "Stool" gives "Kitchen VisualStool". Only a null or empty key is replaced, so
				// a later change to Name does not update a key already set.
				displayNameLocalizationKey = "Kitchen Visual" + Name;
			}
		}
	}
}
