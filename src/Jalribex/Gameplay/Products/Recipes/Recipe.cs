/*
 * Defines a recipe asset: a Product made from a minigame input plus garnishing ingredients, with
 * presentation and served prefabs, a cuisine, a food type and an optional utensil requirement.
 * Static properties look up well-known recipes in the Recipes enum registry by fixed string keys
 * and cache each result. Instance members work out gameplay data on first use and keep it in
 * non-serialized fields. Dependencies feeds RequiredIngredients, ProductsHashSet, Products,
 * MaximumScore and LoadingDependencies, and RandomIngredientsForSorting adds shuffled extra
 * ingredients up to thirty in total. Per-player state such as lock status, tips, cooked count,
 * high score and mastery comes from LocalPlayer.Instance and ProgressionService, and the getters
 * fall back to locked or zero values when there is no local player.
 */
using Pelsara.Framework;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Framework.Utilities;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Products.Ingredients;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Utensils;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.Snapshots.Camera;
using Pelsara.Jalribex.Sheets;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{
    /// <summary>
    /// CreateAssetMenu lets recipe assets be created from the Unity editor's Create menu.
    /// ILocalizable is satisfied by GetLocalizeKey, which combines the parent enum's name with this
    /// item's name.
    /// </summary>
    [CreateAssetMenu]
    public class Recipe : Product, ILocalizable 
    {
        // ====================
        // STATIC CONFIGURATION
        // ====================

        private static Recipes values;
        /// <summary>
        /// Each field below caches one recipe for the getter of the same name. A null value means
        /// the lookup has not succeeded yet, so the getter tries the lookup again on its next call.
        /// </summary>
        private static Recipe tutorialRecipe;
        private static Recipe pizzaMargherita;
        private static Recipe pestoPasta;
        private static Recipe pastaPuttanesca;
        private static Recipe porchetta;
        private static Recipe sicilianCaponata;
        private static Recipe applePie;
        private static Recipe tropicalCoconutCake;
        private static Recipe carrotCake;
        private static Recipe chocolateRaspberryCake;
        private static Recipe strawberryTart;
        private static Recipe classicHamburger;
        private static Recipe blueberryPancake;
        private static Recipe pulledPork;
        private static Recipe buffaloWings;
        private static Recipe caesarSalad;
        private static Recipe samosas;
        private static Recipe dhal;
        private static Recipe butterChicken;
        private static Recipe madrasCurry;
        private static Recipe roganJosh;
        private static Recipe virginPinaColada;
        private static Recipe strawberryCoconutCocktail;
        private static Recipe vanillaMangoLassi;
        private static Recipe chocolateSmoothie;
        private static Recipe greenSmoothie;
        private static Recipe okonomiyaki;
        private static Recipe ebiMayo;
        private static Recipe yakitori;
        private static Recipe sushiShrimp;
        private static Recipe sushiVegetarian;
        private static Recipe gratinDauphinois;
        private static Recipe quicheLorraine;
        private static Recipe cryingLambGigot;
        private static Recipe ratatouille;
        private static Recipe boeufBourguignon;
        private static Recipe limeAndMintSorbet;
        private static Recipe cremeBrulee;
        private static Recipe vanillaChocolateMuffins;
        private static Recipe pavlova;
        private static Recipe zabaglione;
        private static Recipe pho;
        private static Recipe gazpacho;
        private static Recipe onionSoup;
        private static Recipe creamyWhiteVegetablesSoup;
        private static Recipe lentilAndTomatoSoup;

        /// <summary>
        /// Fetched from EnumRegistry by a fixed key on first access and cast to Recipes. While the
        /// registry returns null, every access repeats the lookup.
        /// </summary>
        public static Recipes Values
        {
            get
            {
                if (values == null)
                {
                    values = (Recipes)EnumRegistry.GetEnum("7638947730a025a46ae75d5dff0d4a9f");
                }
                return values;
            }
        }

        public static Recipe TutorialRecipe
        {
            get
            {
                // When Values is unavailable the lookup is skipped and null is returned instead of
                // throwing. Every recipe accessor that follows uses this pattern with its own item
                // key.
                if (tutorialRecipe == null && Values != null)
                {
                    tutorialRecipe = Values.GetEnumItem("d19a361a378b27e4c81f73be3f7d3a7c");
                }
                return tutorialRecipe;
            }
        }
        public static Recipe PizzaMargherita
        {
            get
            {
                if (pizzaMargherita == null && Values != null)
                {
                    pizzaMargherita = Values.GetEnumItem("1199b627f6543d04fabbce292d9f9621");
                }
                return pizzaMargherita;
            }
        }
        public static Recipe PestoPasta
        {
            get
            {
                if (pestoPasta == null && Values != null)
                {
                    pestoPasta = Values.GetEnumItem("883db63cb7439004c923f4ae5315e6a8");
                }
                return pestoPasta;
            }
        }
        public static Recipe PastaPuttanesca
        {
            get
            {
                if (pastaPuttanesca == null && Values != null)
                {
                    pastaPuttanesca = Values.GetEnumItem("f4563c7c97495004cb2d838a6324dd64");
                }
                return pastaPuttanesca;
            }
        }

        public static Recipe Porchetta
        {
            get
            {
                if (porchetta == null && Values != null)
                {
                    porchetta = Values.GetEnumItem("e7457490de2715a4091d6ffbe73c0308");
                }
                return porchetta;
            }
        }

        public static Recipe SicilianCaponata
        {
            get
            {
                if (sicilianCaponata == null && Values != null)
                {
                    sicilianCaponata = Values.GetEnumItem("a53a54940be3385458de22c5d61f3698");
                }
                return sicilianCaponata;
            }
        }
        
        public static Recipe ApplePie
        {
            get
            {
                if (applePie == null && Values != null)
                {
                    applePie = Values.GetEnumItem("2637b34460eb4eb4683722ed3a0e8269");
                }
                return applePie;
            }
        }

        public static Recipe TropicalCoconutCake
        {
            get
            {
                if (tropicalCoconutCake == null && Values != null)
                {
                    tropicalCoconutCake = Values.GetEnumItem("8f4d146f302e46342a3a4825ebd5aca0");
                }
                return tropicalCoconutCake;
            }
        }

        public static Recipe CarrotCake
        {
            get
            {
                if (carrotCake == null && Values != null)
                {
                    carrotCake = Values.GetEnumItem("cd8ec216ed02c294dbb090c073a1c39c");
                }
                return carrotCake;
            }
        }

        public static Recipe ChocolateRaspberryCake
        {
            get
            {
                if (chocolateRaspberryCake == null && Values != null)
                {
                    chocolateRaspberryCake = Values.GetEnumItem("bbd2bb25370f091409b8e65c5788366f");
                }
                return chocolateRaspberryCake;
            }
        }

        public static Recipe StrawberryTart
        {
            get
            {
                if (strawberryTart == null && Values != null)
                {
                    strawberryTart = Values.GetEnumItem("ef4a58a25c561f04ea8c3ae6f76b1860");
                }
                return strawberryTart;
            }
        }

        public static Recipe ClassicHamburger
        {
            get
            {
                if (classicHamburger == null && Values != null)
                {
                    classicHamburger = Values.GetEnumItem("8818a6a7b4ddd4f48a4a046215b4a0d4");
                }
                return classicHamburger;
            }
        }
        public static Recipe BlueberryPancake
        {
            get
            {
                if (blueberryPancake == null && Values != null)
                {
                    blueberryPancake = Values.GetEnumItem("088fe4b6569e7fa4ba02c1159c1ce10a");
                }
                return blueberryPancake;
            }
        }

        public static Recipe PulledPork
        {
            get
            {
                if (pulledPork == null && Values != null)
                {
                    pulledPork = Values.GetEnumItem("8bf9efab90fefb241bee2f107a692105");
                }
                return pulledPork;
            }
        }

        public static Recipe BuffaloWings
        {
            get
            {
                if (buffaloWings == null && Values != null)
                {
                    buffaloWings = Values.GetEnumItem("b00ee55532cb84c4f8555ee594696963");
                }
                return buffaloWings;
            }
        }

        public static Recipe CaesarSalad
        {
            get
            {
                if (caesarSalad == null && Values != null)
                {
                    caesarSalad = Values.GetEnumItem("ee5d1db835948b34a963b9b530abddd3");
                }
                return caesarSalad;
            }
        }

        public static Recipe Samosas
        {
            get
            {
                if (samosas == null && Values != null)
                {
                    samosas = Values.GetEnumItem("49c92ba959404764aa975f634628c177");
                }
                return samosas;
            }
        }

        public static Recipe Dhal
        {
            get
            {
                if (dhal == null && Values != null)
                {
                    dhal = Values.GetEnumItem("a0bfe6c2a03fb7c48934f1503b419c27");
                }
                return dhal;
            }
        }

        public static Recipe ButterChicken
        {
            get
            {
                if (butterChicken == null && Values != null)
                {
                    butterChicken = Values.GetEnumItem("c54c29f85c8515b47b829d66fd2d75ed");
                }
                return butterChicken;
            }
        }

        public static Recipe MadrasCurry
        {
            get
            {
                if (madrasCurry == null && Values != null)
                {
                    madrasCurry = Values.GetEnumItem("0d0a56ff277078b4b893330a7144b6f6");
                }
                return madrasCurry;
            }
        }
        public static Recipe RoganJosh
        {
            get
            {
                if (roganJosh == null && Values != null)
                {
                    roganJosh = Values.GetEnumItem("dace17384f128694cb65e0f874ab1a3a");
                }
                return roganJosh;
            }
        }

        public static Recipe VirginPinaColada
        {
            get
            {
                if (virginPinaColada == null && Values != null)
                {
                    virginPinaColada = Values.GetEnumItem("69a938f6b3b59624691d13d7704dea6d");
                }
                return virginPinaColada;
            }
        }

        public static Recipe StrawberryCoconutCocktail
        {
            get
            {
                if (strawberryCoconutCocktail == null && Values != null)
                {
                    strawberryCoconutCocktail = Values.GetEnumItem("7a53f1c0d94487f41ad07b06b8a399dc");
                }
                return strawberryCoconutCocktail;
            }
        }

        public static Recipe VanillaMangoLassi
        {
            get
            {
                if (vanillaMangoLassi == null && Values != null)
                {
                    vanillaMangoLassi = Values.GetEnumItem("38a63ddb46efdd64ab0c7d6887cd0620");
                }
                return vanillaMangoLassi;
            }
        }

        public static Recipe ChocolateSmoothie
        {
            get
            {
                if (chocolateSmoothie == null && Values != null)
                {
                    chocolateSmoothie = Values.GetEnumItem("85d89ea365dd7d64bbeef7f0fa996087");
                }
                return chocolateSmoothie;
            }
        }

        public static Recipe GreenSmoothie
        {
            get
            {
                if (greenSmoothie == null && Values != null)
                {
                    greenSmoothie = Values.GetEnumItem("c78abe86f9d7a9e409fabc1392060f1a");
                }
                return greenSmoothie;
            }
        }

        public static Recipe Okonomiyaki
        {
            get
            {
                if (okonomiyaki == null && Values != null)
                {
                    okonomiyaki = Values.GetEnumItem("6863a5cc894d190418d3c71da3ce2d0f");
                }
                return okonomiyaki;
            }
        }
        public static Recipe EbiMayo
        {
            get
            {
                if (ebiMayo == null && Values != null)
                {
                    ebiMayo = Values.GetEnumItem("3f2706db4cf9ffe4896daca4593e9e02");
                }
                return ebiMayo;
            }
        }
        public static Recipe Yakitori
        {
            get
            {
                if (yakitori == null && Values != null)
                {
                    yakitori = Values.GetEnumItem("cf958136f0aa94b449c32f73370ff5e0");
                }
                return yakitori;
            }
        }
        public static Recipe SushiShrimp
        {
            get
            {
                if (sushiShrimp == null && Values != null)
                {
                    sushiShrimp = Values.GetEnumItem("63a0cc6284b81814ea5e43a41f9a49e4");
                }
                return sushiShrimp;
            }
        }
        public static Recipe SushiVegetarian
        {
            get
            {
                if (sushiVegetarian == null && Values != null)
                {
                    sushiVegetarian = Values.GetEnumItem("0f9f92417d47bf5419f79db1672ab0ac");
                }
                return sushiVegetarian;
            }
        }

        public static Recipe GratinDauphinois
        {
            get
            {
                if (gratinDauphinois == null && Values != null)
                {
                    gratinDauphinois = Values.GetEnumItem("0dca1c354348ccc49a10769c6c24484a");
                }
                return gratinDauphinois;
            }
        }

        public static Recipe QuicheLorraine
        {
            get
            {
                if (quicheLorraine == null && Values != null)
                {
                    quicheLorraine = Values.GetEnumItem("7dfb3886c96c38049a3b7d9719f8c9a6");
                }
                return quicheLorraine;
            }
        }

        public static Recipe CryingLambGigot
        {
            get
            {
                if (cryingLambGigot == null && Values != null)
                {
                    cryingLambGigot = Values.GetEnumItem("95b52e7eddc1cb844b9b537d5d377653");
                }
                return cryingLambGigot;
            }
        }

        public static Recipe Ratatouille
        {
            get
            {
                if (ratatouille == null && Values != null)
                {
                    ratatouille = Values.GetEnumItem("49c671202658bb14898826f36551dab7");
                }
                return ratatouille;
            }
        }

        public static Recipe BoeufBourguignon
        {
            get
            {
                if (boeufBourguignon == null && Values != null)
                {
                    boeufBourguignon = Values.GetEnumItem("8ad7b7a7ae2fbe047a88aa5b8e5358b2");
                }
                return boeufBourguignon;
            }
        }

        public static Recipe LimeAndMintSorbet
        {
            get
            {
                if (limeAndMintSorbet == null && Values != null)
                {
                    limeAndMintSorbet = Values.GetEnumItem("63126ed90de7ceb48b4d6ca736ff3049");
                }
                return limeAndMintSorbet;
            }
        }

        public static Recipe CremeBrulee
        {
            get
            {
                if (cremeBrulee == null && Values != null)
                {
                    cremeBrulee = Values.GetEnumItem("e89a1002b9928a74b80ff10e751f7d23");
                }
                return cremeBrulee;
            }
        }

        public static Recipe VanillaChocolateMuffins
        {
            get
            {
                if (vanillaChocolateMuffins == null && Values != null)
                {
                    vanillaChocolateMuffins = Values.GetEnumItem("01914ad8678d0bb42bbc2180bf321423");
                }
                return vanillaChocolateMuffins;
            }
        }

        public static Recipe Pavlova
        {
            get
            {
                if (pavlova == null && Values != null)
                {
                    pavlova = Values.GetEnumItem("e02fcd29f12a16941bf5be3b069636af");
                }
                return pavlova;
            }
        }

        public static Recipe Zabaglione
        {
            get
            {
                if (zabaglione == null && Values != null)
                {
                    zabaglione = Values.GetEnumItem("cdc734bd9cb68ca4f8564257254be101");
                }
                return zabaglione;
            }
        }

        public static Recipe Pho
        {
            get
            {
                if (pho == null && Values != null)
                {
                    pho = Values.GetEnumItem("e418714ea10520f4baa0f6e5496d2eab");
                }
                return pho;
            }
        }

        public static Recipe Gazpacho
        {
            get
            {
                if (gazpacho == null && Values != null)
                {
                    gazpacho = Values.GetEnumItem("69fb515f601fa0e4cbf95254688cb015");
                }
                return gazpacho;
            }
        }

        public static Recipe OnionSoup
        {
            get
            {
                if (onionSoup == null && Values != null)
                {
                    onionSoup = Values.GetEnumItem("6aec10dd07a82764ca143057582ff82a");
                }
                return onionSoup;
            }
        }

        public static Recipe CreamyWhiteVegetablesSoup
        {
            get
            {
                if (creamyWhiteVegetablesSoup == null && Values != null)
                {
                    creamyWhiteVegetablesSoup = Values.GetEnumItem("7360c10b16e9b0f4c8068c38d0dc311f");
                }
                return creamyWhiteVegetablesSoup;
            }
        }

        public static Recipe LentilAndTomatoSoup
        {
            get
            {
                if (lentilAndTomatoSoup == null && Values != null)
                {
                    lentilAndTomatoSoup = Values.GetEnumItem("19822dd8ce8926e45b05ba3ed7baba4f");
                }
                return lentilAndTomatoSoup;
            }
        }

        // ===================
        // END STATIC
        // ===================

        [SerializeField]
        private string displayNameLocalizationKey;

        /// <summary>
        /// FormerlySerializedAs keeps values that assets saved under either older field name, so
        /// renaming the field does not reset them to the default of true.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("available")]
        [FormerlySerializedAs("isAvailable")]
        private bool isVisible = true;

        /// <summary>
        /// The minigame product whose dependency chain makes up the recipe. IsVisible,
        /// Dependencies, RequiredIngredients and RequiredUtensils all read it.
        /// </summary>
        [SerializeField]
        private MinigameProduct input;

        /// <summary>
        /// Extra ingredients merged into RequiredIngredients on top of the ones the input needs.
        /// The list may be null, and RequiredIngredients checks for that.
        /// </summary>
        [SerializeField]
        private List<Ingredient> garnishingIngredients;

        /// <summary>
        /// The former name keeps references that were saved before the rename.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("resourcePresentationPrefab")]
        private ResourcePooledGameObject presentationPrefab;

        /// <summary>
        /// Created on the first read of PresentationGUITexture and reused after that.
        /// </summary>
        [System.NonSerialized]
        private SnapshotTexture presentationGUITexture = null;

        /// <summary>
        /// Filled once by GenerateRandomIngredientsForSorting and never regenerated, so every
        /// reader sees the same random selection.
        /// </summary>
        [System.NonSerialized]
        private List<Ingredient> randomIngredientsForSorting = null;

        [SerializeField]
        [FormerlySerializedAs("resourceServedPrefab")]
        private ResourcePooledGameObject servedPrefab;

        [SerializeField]
        private Cuisine cuisine;

        [SerializeField]
        private FoodType foodType;

        [SerializeField]
        private LockState initialLockState;

        /// <summary>
        /// When set, CanBeMade also requires the player to own this utensil.
        /// </summary>
        [SerializeField]
        private BuyableUtensil dependsOnUtensil;

        /// <summary>
        /// Cached result of the real-recipe sheet lookup. It is fetched again whenever it is null
        /// or reports itself invalid.
        /// </summary>
        [System.NonSerialized]
        private RealRecipe realRecipe;

        /// <summary>
        /// Runtime reward state. IsRewarded, RewardedBy and RewardedAt write it from outside, and
        /// NormalizedFriendUnlockProgress reads it. Being non-serialized, it is not stored in the
        /// asset.
        /// </summary>
        [System.NonSerialized]
        private bool isRewarded;

        [System.NonSerialized]
        private Guest rewardedBy;

        [System.NonSerialized]
        private int rewardedAt;

        /// <summary>
        /// Holds Input's dependencies followed by Input itself. Outside play mode this cache is
        /// cleared on every read.
        /// </summary>
        [System.NonSerialized]
        private MinigameProduct[] dependencies;

        /// <summary>
        /// Built once from the garnishing and input ingredients and not invalidated later, so
        /// changing garnishingIngredients or input afterwards is not picked up.
        /// </summary>
        [System.NonSerialized]
        private IList<Ingredient> requiredIngredients;

        [System.NonSerialized]
        private IList<Product> products;

        /// <summary>
        /// Union of the required ingredients and the dependencies. Products is a list copy of it.
        /// </summary>
        [System.NonSerialized]
        private HashSet<Product> productsHashSet;

        /// <summary>
        /// Sum of the dependency maximum scores. It stays null until MaximumScore is first read and
        /// is then kept.
        /// </summary>
        private float? maximumScore;

        // =========================================
        // Minigame loading/unloading related members
        // =========================================
        [System.NonSerialized]
        private ILoadable[] loadingDependenciesIncludingRandomIngredients;
        /// <summary>
        /// Two cached arrays built from the same list, one taken before and one after the random
        /// sorting ingredients' prefabs are appended.
        /// </summary>
        [System.NonSerialized]
        private ILoadable[] loadingDependenciesWithoutRandomIngredients;

        private static ServiceReference<SpilService> spilService;

        /// <summary>
        /// Used by the mastery properties to turn the cooked count into levels, progress and bonus
        /// score.
        /// </summary>
        private static ServiceReference<ProgressionService> progressionService;

        /// <summary>
        /// Decides, on each read of LoadingDependencies, whether the random sorting ingredients
        /// must be loaded too.
        /// </summary>
        private static ServiceReference<RecipeService> recipeService;

        // =========================================
        // Properties
        // =========================================

        public string DisplayNameLocalizationKey
        {
            get
            {
                return displayNameLocalizationKey;
            }
        }

        public MinigameProduct Input
        {
            get
            {
                return input;
            }
        }

        /// <summary>
        /// Gets the 3D model Prefab resource asset.
        /// </summary>
        /// <value>The resource prefab of the 3D model.</value>
        public ResourcePooledGameObject PresentationPrefab
        {
            get
            {
                return presentationPrefab;
            }
        }

        public override SnapshotTexture PresentationGUITexture
        {
            // Builds the GUI snapshot of the presentation prefab on first access, using the
            // CuttingArea2 camera location and the DishPresentation size.
            get
            {
                if (presentationGUITexture == null)
                {
                    // An invalid prefab only logs an error. The snapshot is still created and
                    // cached, so the error appears once per recipe rather than on every read.
                    if (!presentationPrefab.IsValid)
                    {
                        Debug.LogError(string.Format("Recipe has no valid presentationPrefab reference"), this);
                    }

                    presentationGUITexture = new SnapshotTexture(presentationPrefab, SnapshotCameraLocationID.CuttingArea2, SnapshotSizes.DishPresentation);
                }

                return presentationGUITexture;
            }
        }

        public IList<Ingredient> RandomIngredientsForSorting
        {
            // Reading this property triggers generation, so callers never get the null that sits
            // in the field before first use.
            get
            {
                GenerateRandomIngredientsForSorting();
                return randomIngredientsForSorting;
            }
        }

        /// <summary>
        /// Gets the Serving Prefab resource asset.
        /// </summary>
        /// <value>The resource prefab of the 3D model.</value>
        public ResourcePooledGameObject ServedPrefab
        {
            get
            {
                return servedPrefab;
            }
        }

        /// <summary>
        /// Gets the cuisine of the recipe.
        /// </summary>
        /// <value>The cuisine.</value>
        public Cuisine Cuisine
        {
            get
            {
                return cuisine;
            }
        }

        public FoodType FoodType
        {
            get
            {
                return foodType;
            }
        }

        /// <summary>
        /// Specifies whether recipe is available to be cooked.
        /// </summary>
        /// <value>Is available or not</value>
        public bool IsAvailable
        {
            // A recipe is available only when it is both visible and unlocked. Having no local
            // player counts as locked, so nothing is available then.
            get
            {
                return IsVisible && !IsLocked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Recipe"/> is offered in the rest of the gameplay.
        /// </summary>
        /// <value><c>true</c> if is visible; otherwise, <c>false</c>.</value>
        public bool IsVisible
        {
            // The serialized flag alone is not enough: a recipe also needs a cuisine and an input
            // before the rest of the game offers it.
            get
            {
                return isVisible && cuisine != null && Input != null;
            }
        }

        /// <summary>
        /// Initial locking state.
        /// </summary>
        /// <value>The initial lock state.</value>
        public LockState InitialLockState
        {
            get
            {
                return initialLockState;
            }
        }

		/// <summary>
		/// Utensil that the recipe (its preparation method) depends upon.
		/// </summary>
		/// <value>The utensil.</value>
		public BuyableUtensil DependsOnUtensil
		{
			get
			{
                return dependsOnUtensil;
			}
		}

		public RealRecipe RealRecipe
		{
			// A null or invalid cache triggers a new lookup in the RealRecipesSheet of the game
			// config service. The service is reached through a default-valued ServiceReference,
			// the same way the unassigned static service fields are used.
			get
			{
                if (this.realRecipe == null || !this.realRecipe.IsValid())
                {
                    var configService = default(ServiceReference<GameConfigService>);
                    this.realRecipe = configService.Reference.RealRecipesSheet.GetRealRecipe(this);
				}

				return this.realRecipe;
			}
		}

        public override string DisplayName
        {
            // The key is filled in by OnValidate when left empty, so the lookup always has a key
            // to work with.
            get
            {
                return Localization.Localize(this.displayNameLocalizationKey);
            }
        }

        public bool CanBeMade
        {
            // Unlike IsAvailable, this ignores visibility. It needs the recipe to be unlocked,
            // plus ownership of dependsOnUtensil when that is set.
            get
            {
                return !IsLocked && (DependsOnUtensil == null || DependsOnUtensil.IsOwned);
            }
        }

        public bool HasRealRecipe
        {
            // Reading RealRecipe can run the sheet lookup, so this check may fill the cache as a
            // side effect.
            get
            {
                return RealRecipe != null;
            }
        }

        public bool UserHasSeenAsUnlocked
        {
            // With no local player this reports true, the opposite of the locked default used by
            // IsLocked.
            get
            {
                if (LocalPlayer.Instance == null)
                {
                    return true;
                }

                return LocalPlayer.Instance.GetUserHasSeenAsUnlocked(this);
            }
        }

        public float MasteryProgressNormalized
        {
            // Progress toward the next mastery level, derived only from how many times the recipe
            // has been cooked.
            get
            {
                return progressionService.Reference.GetRecipeMasteryProgressForNextLevel(CookedCount);
            }
        }

        public int MasteryLevel
        {
            // Mastery level derived from the cooked count. MasteryScoreBonus builds on it.
            get
            {
                return progressionService.Reference.GetRecipeMasteryLevel(CookedCount);
            }
        }

        public float MasteryScoreBonus
        {
            get
            {
                return progressionService.Reference.GetMasteryBonusScore(MasteryLevel);
            }
        }

        private int CookedCount
        {
            // Falls back to 0 without a local player, so the mastery values then describe a recipe
            // that has never been cooked.
            get
            {
                if (LocalPlayer.Instance == null)
                {
                    return 0;
                }

                return LocalPlayer.Instance.GetRecipeCookedCount(this);
            }
        }

        /// <summary>
        /// Highest score obtained for this recipe.
        /// </summary>
        /// <value>The high score.</value>
        public float HighScore
        {
            // Returns 0 without a local player. SetHighScore is the writer and needs a player.
            get
            {
                if (LocalPlayer.Instance == null)
                {
                    return 0;
                }

                return LocalPlayer.Instance.GetRecipeHighScore(this);
            }
        }

        public int TipTotalNeededCount
        {
            // Every recipe of a cuisine needs the same number of tips, taken from the cuisine. It
            // is 0 when no cuisine is assigned.
            get
            {
                if (this.cuisine == null)
                {
                    return 0;
                }
                return Cuisine.TipsPerRecipeNeededCount;
            }
        }

        public int TipStillNeededCount
        {
            // Unlocked recipes and recipes without a cuisine need no tips. Otherwise this is the
            // total minus the tips collected, for example 5 needed and 3 held gives 2.
            get
            {
                if (!IsLocked)
                {
                    return 0;
                }

                if (cuisine == null)
                {
                    return 0;
                }

                return TipTotalNeededCount - TipCount;
            }
        }

        public float NormalizedUnlockProgress
        {
            // Fraction of tips collected, for example 2 of 5 gives 0.4. Floats are divided, so the
            // result is not truncated to 0.
            get
            {
                return (float)TipCount / TipTotalNeededCount;
            }
        }

        public float NormalizedFriendUnlockProgress
        {
            // Only rewarded recipes report progress. The guest's level and the reward level are
            // both shifted down by one, so a guest at level 3 with RewardedAt 5 gives 2 / 4 = 0.5,
            // and level 1 gives 0.
            get
            {
                if (!IsRewarded)
                {
                    return 0f;
                }

                return (RewardedBy.Level - 1f) / (RewardedAt - 1f);
            }
        }

        public bool CanBuyLastTip
        {
            // Buying is offered only when exactly one tip is missing and the cuisine's tip shop
            // item exists, is valid and has a single-item package. Each of these checks returns
            // false early.
            get
            {
                if (TipStillNeededCount != 1)
                {
                    return false;
                }

                var lastTipShopItem = LastTipShopItem;

                if (lastTipShopItem == null)
                {
                    return false;
                }

                if (!lastTipShopItem.IsValid)
                {
                    return false;
                }

                if (lastTipShopItem.SingleItemPackage == null)
                {
                    return false;
                }

                return true;
            }
        }

        Item LastTipShopItem
        {
            // The shop item is looked up by cuisine, not by recipe, so every recipe of a cuisine
            // shares the same last-tip item.
            get
            {
                return Item<Cuisine, RecipeTipItem>.GetItem(Cuisine);
            }
        }

        /// <summary>
        /// Relies on LastTipShopItem and its SingleItemPackage being present, which is what
        /// CanBuyLastTip checks. Call that check first.
        /// </summary>
        public void BuyLastTip(TrackLocation location, PaymentCallback callback)
        {
            LastTipShopItem.SingleItemPackage.Buy(location, delegate (PaymentResult result, string error)
            {
                // On any result other than success, the caller is told and no tip is added.
                if (result != PaymentResult.Success)
                {
                    callback(result, error);
                    return;
                }

                // The tip is recorded before the callback runs, so the callback already sees the
                // updated tip count and lock state.
                LocalPlayer.Instance.Locks.AddRecipeTip(new RecipeTip(this));
                callback(result, error);
            });
        }

        public int TipCount
        {
            get
            {
                if (LocalPlayer.Instance == null)
                {
                    return 0;
                }

                return LocalPlayer.Instance.Locks.GetTipCount(this);
            }
        }

        /// <summary>
        /// Plain runtime flag, set from outside when a guest grants this recipe as a reward.
        /// </summary>
        public bool IsRewarded
        {
            get
            {
                return isRewarded;
            }
            set
            {
                this.isRewarded = value;
            }
        }

        /// <summary>
        /// The guest whose level drives NormalizedFriendUnlockProgress.
        /// </summary>
        public Guest RewardedBy
        {
            get
            {
                return rewardedBy;
            }
            set
            {
                this.rewardedBy = value;
            }
        }

        /// <summary>
        /// Guest level at which the reward unlocks. It is the divisor base in
        /// NormalizedFriendUnlockProgress.
        /// </summary>
        public int RewardedAt
        {
            get
            {
                return rewardedAt;
            }
            set
            {
                this.rewardedAt = value;
            }
        }

        public bool IsLocked
        {
            // Without a local player the recipe counts as locked. This makes IsAvailable and
            // CanBeMade false and lets TipStillNeededCount report the cuisine's tip requirement.
            get
            {
                if (LocalPlayer.Instance == null)
                {
                    return true;
                }

                return LocalPlayer.Instance.Locks.IsLocked(this);
            }
        }

        /// <summary>
        /// Returns the input's full dependency chain with the input itself last, for example two
        /// dependencies A and B give [A, B, Input].
        /// </summary>
        public IList<MinigameProduct> Dependencies
        {
            get
            {
                // In the editor the cache is dropped on every read, so edits to the input show up
                // straight away. In play mode it is built once.
                if (!Application.isPlaying)
                {
                    this.dependencies = null;
                }

                if (this.dependencies == null)
                {
                    if (Input == null)
                    {
                        // A recipe without input gets a new empty list each time, and nothing is
                        // cached.
                        return new List<MinigameProduct>();
                    }

                    this.dependencies = new MinigameProduct[Input.AllDependencies.Length + 1];
                    Input.AllDependencies.CopyTo(this.dependencies, 0);
                    this.dependencies[this.dependencies.Length - 1] = Input;
                }

                return this.dependencies;
            }
        }

        public IList<Ingredient> RequiredIngredients
        {
            // A HashSet merges the garnishing ingredients with the input's ingredients, so an
            // ingredient used in both places appears once. The order of the resulting array is the
            // set's enumeration order, not declaration order.
            get
            {
                if (this.requiredIngredients == null)
                {
                    var list = new HashSet<Ingredient>();

                    if (garnishingIngredients != null)
                    {
                        list.UnionWith(this.garnishingIngredients);
                    }

                    // There is no null check here, so the recipe must have an input, unlike
                    // garnishingIngredients.
                    list.UnionWith(this.Input.RequiredIngredients);

                    this.requiredIngredients = list.ToArray();
                }

                return this.requiredIngredients;
            }
        }

        /// <summary>
        /// Returns the all required products along with the dependencies (full logic of a recipe).
        /// </summary>
        /// <value>All of the products required.</value>
        public IList<Product> Products
        {
            // A cached list copy of ProductsHashSet, in the set's enumeration order.
            get
            {
                if (this.products == null)
                {
                    this.products = this.ProductsHashSet.ToList();
                }

                return this.products;
            }
        }

        public HashSet<Product> ProductsHashSet
        {
            // Built once from the required ingredients and the dependencies. A product that is
            // both is stored only once.
            get
            {
                if (this.productsHashSet == null)
                {
                    this.productsHashSet = new HashSet<Product>();

                    this.productsHashSet.UnionWith(RequiredIngredients.Cast<Product>());
                    this.productsHashSet.UnionWith(Dependencies.Cast<Product>());
                }

                return this.productsHashSet;
            }
        }

        public IList<Utensil> RequiredUtensils
        {
            get
            {
                // Passed straight through from the input, so the recipe must have one.
                return Input.RequiredUtensils;
            }
        }

        /// <summary>
        /// Gets the maximum score that can be gained when playing.
        /// </summary>
        /// <value>The maximum score.</value>
        public float MaximumScore
        {
            // Sums the MaximumScore of every dependency, the input included. For example
            // dependencies worth 100 and 50 give 150.
            get
            {
                if (this.maximumScore.HasValue)
                {
                    return this.maximumScore.Value;
                }

                // The cache is set to zero before the loop so that += works on the nullable value.
                // Once computed, the result stays cached even in the editor, where Dependencies
                // itself is rebuilt on every read.
                this.maximumScore = 0f;

                for (int i = 0; i < Dependencies.Count; i++)
                {
                    this.maximumScore += Dependencies[i].MaximumScore;
                }

                return this.maximumScore.Value;
            }
        }

        // =========================================
        // Methods
        // =========================================

        public void LoadPresentationPrefab()
        {
            // Asks the presentation prefab resource to load ahead of use.
            presentationPrefab.Get();
        }

        public string GetLocalizeKey()
        {
            // The enum name and item name are joined with no separator.
            return ParentEnum.name + Name;
        }

        public string GetLocalizationKeysInRecipe()
        {
            // Builds one line per dependency, walking the array backwards so the input comes
            // first. Each line is the localization key, a tab, and the dependency's name made
            // human-readable.
            var key = string.Empty;

            for (int i = Dependencies.Count - 1; i >= 0; i--)
            {
                key += Dependencies[i].GetLocalizeKey() + "\t" + StringUtility.GetHumanReadableText(Dependencies[i].Name) + "\n";
            }

            return key;
        }

        public void SetHighScore(float highScore)
        {
            // The event is dispatched before the score is written to the local player. The method
            // requires LocalPlayer.Instance to be non-null, unlike the getters.
            Events.Recipes.OnHighScore.Dispatch(this, highScore);
            LocalPlayer.Instance.SetRecipeHighScore(this, highScore);
        }

        public void SetUserHasSeenAsUnlocked(bool hasSeenAsUnlocked)
        {
            // Requires a local player. The getter, by contrast, falls back to true when there is
            // none.
            LocalPlayer.Instance.SetUserHasSeenAsUnlocked(this, hasSeenAsUnlocked);
        }

        public override string ToString()
        {
            // Produces text like "Name (Mastery: 2, Cooked: 14)". Reading it queries the
            // progression service and the local player.
            return Name + " (Mastery: " + MasteryLevel + ", Cooked: " + CookedCount + ")";
        }

        protected override void OnValidate()
        {
            base.OnValidate();

            // Only recipes flagged visible are warned about. Hidden recipes without input are
            // allowed.
            if (this.Input == null && this.isVisible)
            {
                Debug.LogWarning(string.Format("Recipe {0} has no input", this.name), this);
            }

            // An empty key is replaced with "Recipe" followed by the name, for example "RecipeFoo"
            // for a recipe named Foo.
            if (string.IsNullOrEmpty(this.displayNameLocalizationKey))
            {
                this.displayNameLocalizationKey = "Recipe" + Name;
            }
        }

        /// <summary>
        /// All the dependencies that should be fully loaded for a minigame.
        /// </summary>
        /// <value>The dependencies.</value>
        public override ILoadable[] LoadingDependencies
        {
            // Both arrays are built together on the first read. The per-call choice between them
            // is made afterwards by the recipe service.
            get
            {
                if (loadingDependenciesIncludingRandomIngredients == null ||
                    loadingDependenciesWithoutRandomIngredients == null)
                {
                    var dependenciesWithoutRandomIngredients = new List<ILoadable>();

                    // The asset's own visual resources come first. Reading PresentationGUITexture
                    // here creates the snapshot texture if it does not exist yet.
                    dependenciesWithoutRandomIngredients.AddRange(
                        new ILoadable[]
                        {
                            presentationPrefab,
                            prefab,
                            servedPrefab,
                            PresentationGUITexture,
                            GUITexture
                        });

                    foreach (var product in ProductsHashSet)
                    {
                        // Each product must implement ILoadable, otherwise the cast throws.
                        dependenciesWithoutRandomIngredients.Add((ILoadable)product);
                    }

                    loadingDependenciesWithoutRandomIngredients = dependenciesWithoutRandomIngredients.ToArray();

                    // Reading RandomIngredientsForSorting generates the random selection if
                    // needed, so the list with random ingredients always matches what sorting will
                    // use.
                    for (int i = 0; i < RandomIngredientsForSorting.Count; i++)
                    {
                        // Only the prefabs of the random ingredients are added, not the ingredient
                        // products themselves.
                        dependenciesWithoutRandomIngredients.Add((ILoadable)RandomIngredientsForSorting[i].Prefab);
                    }

                    loadingDependenciesIncludingRandomIngredients = dependenciesWithoutRandomIngredients.ToArray();
                }

                // The service decides on every read, so the same recipe can return either array
                // depending on current conditions.
                if (recipeService.Reference.ShouldLoadRandomIngredientsForRecipe(this))
                {
                    return loadingDependenciesIncludingRandomIngredients;
                }

                return loadingDependenciesWithoutRandomIngredients;
            }
        }

        public void GenerateRandomIngredientsForSorting()
        {
            // Runs only once per recipe. Later calls keep the first shuffled selection.
            if (randomIngredientsForSorting == null)
            {
                //Initialise list of all possible ingredients we could use
                var possibleIngredients = Ingredients.Ingredients.SourceIngredients.Except(RequiredIngredients).ToList();

                //Shuffle the list
                possibleIngredients.Shuffle();

                //Single out only the amount we will need
                var neededAmount = 30 - RequiredIngredients.Count;
                // Keeps the first neededAmount shuffled ingredients so that the required plus
                // random ingredients total thirty. For example, 8 required and 40 candidates keep
                // 22 and remove the remaining 18 starting at index 22.
                possibleIngredients.RemoveRange(neededAmount, possibleIngredients.Count - neededAmount);

                randomIngredientsForSorting = possibleIngredients;
            }
        }
    }
}
