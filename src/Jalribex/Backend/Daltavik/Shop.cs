/*
 * Builds and maintains the shop's package catalogue from Spil game data. Virtual-currency bundles
 * are parsed as soon as Initialize runs and are refreshed whenever Spil game data arrives. In-app
 * purchase packages are parsed only after a polling coroutine sees Spil report packages, and then
 * the IAP service is initialized. Every package enters through AddPackage into one list, which
 * backs the promotion getters, the type and item lookups and restore-purchase matching. Once the
 * local player is ready, restored purchases are matched to packages by IAP product ID and granted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.TweakPanel;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Backend.Daltavik.PackageEntries;
using SpilGames.Unity;
using SpilGames.Unity.Base.Implementations;
using SpilGames.Unity.Helpers.GameData;
using SpilGames.Unity.Helpers.IAPPackages;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik
{


    /// <summary>
    /// The tweak panel buy actions registered in AddPackage are attached to this instance.
    /// </summary>
    [TweakableClass("Backend")]
    public class Shop : MonoBehaviour
    {

        //-----------------------------------------------------------
        // MEMBERS
        //-----------------------------------------------------------
        ////////////////////
        // const / static //
        ////////////////////

        private static ServiceReference<SpilService> spilService;
        /// <summary>
        /// Static, so shared by every Shop instance; used to register packages, initialize the
        /// store and restore purchases.
        /// </summary>
        private static ServiceReference<IInAppPurchaseService> iapService;


        //////////////
        // Instance //
        //////////////

        [TweakableField(TweakFlag.ReadOnly)] private List<Package> packages = new List<Package>();
        /// <summary>
        /// Lookup caches are filled on the first query for each key and cleared whenever a package
        /// is added, so packages added afterwards, such as later bundles or IAP packages parsed
        /// after the retry loop, appear in keys that were already cached.
        /// </summary>
        private Dictionary<PackageType, IList<Package>> typeToPackages = new Dictionary<PackageType, IList<Package>>();
        /// <summary>
        /// Keyed by item; an item found in no package caches an empty list until the next
        /// AddPackage clears it.
        /// </summary>
        private Dictionary<Items.Item, IList<Package>> itemToPackages = new Dictionary<Items.Item, IList<Package>>();
        /// <summary>
        /// A null value is cached deliberately and means no single-entry package holds the item.
        /// </summary>
        private Dictionary<Items.Item, Package> singleItemToPackage = new Dictionary<Items.Item, Package>();

        /// <summary>
        /// Set even when CurrencyTypes.InitializationFailed is true, so in that case nothing is
        /// parsed and nothing is retried later.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Collects failure callbacks from InitializeService; invoked only when
        /// WaitForPackagesEnumerator gives up after its retries.
        /// </summary>
        private Action OnInitializationFailed;

        /// <summary>
        /// Created once as a read-only view over packages, so packages added later still show
        /// through it.
        /// </summary>
        private IList<Package> readOnlyPackages;


        /// <summary>
        /// Source of bundle definitions and of item definitions looked up by numeric id.
        /// </summary>
        private static SpilGameDataHelper ShopData { get { return SpilGames.Unity.Spil.GameData; } }

        /// <summary>
        /// Returns all the packages available in the shop, including the Spil Game's promotions.
        /// </summary>
        private IList<Package> Packages
        {
            get
            {
                // Lazily triggers parsing on first access; later calls return at once on the
                // isInitialized flag.
                Initialize();

                if (readOnlyPackages == null)
                {
                    readOnlyPackages = packages.AsReadOnly();
                }

                return readOnlyPackages;
            }
        }

        /// <summary>
        /// Gets the main promotion package, or null if there is none.
        /// </summary>
        public Package MainPromotionPackage
        {
            get
            {
                Initialize();

                // Only ShowInShop packages are considered, ordered by Package's own comparison;
                // the first Starter in that order wins, so with two Starters the one sorting first
                // is returned.
                var packageList = packages.Where(package => package.ShowInShop).ToList();
                packageList.Sort();
                for (var i = 0; i < packageList.Count; i++)
                {
                    var package = packageList[i];

                    if (package.Type == PackageType.Starter)
                    {
                        return package;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the current promotion packages, not including the Special Offer/Main Promotion.
        /// </summary>
        public IList<Package> InShopPackages
        {
            get
            {
                Initialize();

                var packageList = packages.Where(package => package.ShowInShop).ToList();
                packageList.Sort();
                // The main promotion is taken out so it is not listed twice, once as the special
                // offer and again in the regular list.
                if (MainPromotionPackage != null)
                {
                    packageList.Remove(MainPromotionPackage);
                }

                return packageList.AsReadOnly();
            }
        }



        //-----------------------------------------------------------
        // METHODS
        //-----------------------------------------------------------

        public IList<Package> GetPackagesOfType(PackageType type)
        {
            // Does not call Initialize, so the result reflects only the packages added so far; the
            // empty or partial list stays cached until AddPackage clears it.
            if (typeToPackages.ContainsKey(type))
            {
                return typeToPackages[type];
            }

            var packageList = new List<Package>();
            for (var i = 0; i < packages.Count; i++)
            {
                if (packages[i].Type == type)
                {
                    packageList.Add(packages[i]);
                }
            }
            typeToPackages.Add(type, packageList.AsReadOnly());

            return typeToPackages[type];
        }

        /// <summary>
        /// Same caching pattern as GetPackagesOfType, matching on Package.ContainsItem instead of
        /// type.
        /// </summary>
        public IList<Package> GetPackagesContainingItem(Items.Item item)
        {
            if (itemToPackages.ContainsKey(item))
            {
                return itemToPackages[item];
            }

            var packageList = new List<Package>();
            for (var i = 0; i < packages.Count; i++)
            {
                if (packages[i].ContainsItem(item))
                {
                    packageList.Add(packages[i]);
                }
            }
            itemToPackages.Add(item, packageList.AsReadOnly());

            return itemToPackages[item];
        }

        public Package GetPackageContainingSingleItem(Items.Item item)
        {
            if (singleItemToPackage.ContainsKey(item))
            {
                return singleItemToPackage[item];
            }

            // Stores null first so a miss is cached too; only packages with exactly one entry
            // qualify, and the first in list order wins.
            singleItemToPackage[item] = null;
            for (var i = 0; i < packages.Count; i++)
            {
                if (packages[i].Entries.Count == 1 && packages[i].ContainsItem(item))
                {
                    singleItemToPackage[item] = packages[i];
                    break;
                }
            }

            return singleItemToPackage[item];
        }

        public void Initialize()
        {
            if (isInitialized)
            {
                return;
            }

            if (!CurrencyTypes.InitializationFailed)
            {
                // Starts the IAP package poll in the background; bundles are parsed synchronously
                // right after, so they are available before any IAP package.
                Routine.Start(WaitForPackagesEnumerator());

                ParseSpilBundles();
                // Keeps bundle packages in sync with later Spil game data updates through
                // UpdateSpilBundles.
                SpilGames.Unity.Spil.Instance.OnSpilGameDataAvailable += OnGameDataUpdated;
            }

            isInitialized = true;
            // Purchases are restored only once the local player exists, because
            // HandleRestorePurchases grants obtained items.
            PlayerData.LocalPlayer.WaitFor(OnPlayerInitialized);
        }

        /// <summary>
        /// If the IAP service is already initialized only successfullCallback runs; otherwise both
        /// callbacks are subscribed and must be removed with RemoveInitializeServiceCallback. When
        /// currency types failed to initialize, neither callback is ever called.
        /// </summary>
        public void InitializeService(Action successfullCallback, Action failureCallback)
        {
            if (!CurrencyTypes.InitializationFailed)
            {
                if (!iapService.Reference.IsInitialized)
                {
                    Routine.Start(WaitForPackagesEnumerator());

                    iapService.Reference.OnInitializedEvent += successfullCallback;
                    iapService.Reference.OnInitializedFailedEvent += failureCallback;
                    OnInitializationFailed += failureCallback;
                }
                else
                {
                    successfullCallback();
                }
            }
        }

        /// <summary>
        /// Detaches the pair added by InitializeService from both the service events and the local
        /// failure event.
        /// </summary>
        public void RemoveInitializeServiceCallback(Action successfullCallback, Action failureCallback)
        {
            iapService.Reference.OnInitializedEvent -= successfullCallback;
            iapService.Reference.OnInitializedFailedEvent -= failureCallback;
            OnInitializationFailed -= failureCallback;
        }

        /// <summary>
        /// Polls Spil until it reports at least one package. The attempt counter exceeds 10 after
        /// the eleventh failed attempt, so there are 11 attempts separated by 10 waits of 0.5 s
        /// before giving up. exception keeps the last thrown error for the failure log.
        /// </summary>
        private System.Collections.IEnumerator WaitForPackagesEnumerator()
        {
            var retryCount = 0;
            var success = false;
            Exception exception = null;

            while (true)
            {
                ////////////////////
                // Try to get all //
                // packages       //
                ////////////////////

                try
                {
                    // Each item type package and the promotion package should be parsed here
                    // if there are no packages the Spil Game API was not correctly initialised
                    if (SpilGames.Unity.Spil.Instance.GetPackagesAndPromotions().Packages.Count > 0)
                    {
                        // Any non-empty package list counts as ready; the packages are parsed only
                        // later, once the IAP service is ready.
                        success = true;
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                }

                ////////////////////
                // If successfull //
                // continue       //
                ////////////////////

                if (success)
                {
                    // After everything is ready to process the packages, we can parse them
                    iapService.WaitForInstance(instance =>
                    {
                        // Parsing registers every IAP package with the service, so registration
                        // happens before the service's own Initialize call.
                        ParseSpilPackages();

                        iapService.Reference.Initialize();
                    }, ServiceInstanceState.Ready);

                    break;
                }

                ////////////////////
                // Otherwise      //
                // retry          //
                ////////////////////

                retryCount++;

                if (retryCount > 10)
                {
                    if (exception != null)
                    {
                        Debug.LogError("Could not load Spil packages: " + exception.Message);
                        Debug.LogException(exception);
                    }
                    else
                    {
                        Debug.LogError("Could not load Spil packages: no packages available");
                    }

                    if (OnInitializationFailed != null)
                    {
                        OnInitializationFailed();
                    }

                    break;
                }

                // Half-second pause before the next polling attempt.
                yield return new WaitForRealSeconds(0.5f);
            }
        }

        /// <summary>
        /// Ignores null and packages already in the list, as judged by Package equality. Every
        /// accepted addition invalidates all three lookup caches and adds tweak panel buy actions.
        /// </summary>
        private void AddPackage(Package package)
        {
            if (package == null)
            {
                return;
            }

            if (packages.Contains(package))
            {
                return;
            }

            packages.Add(package);
            typeToPackages.Clear();
            itemToPackages.Clear();
            singleItemToPackage.Clear();

            TweakPanel.AddTweakAction(this, () => package.Buy(TrackLocation.TweakPanel, null, null, null), "Buy " + package, DoAfterAction.Refresh);
            // Extra x3 and x5 buy actions are offered only for packages holding a single instant
            // item entry.
            if (package.Entries.Count == 1 &&
                package.Entries[0] is ItemPackageEntry &&
                ((ItemPackageEntry)package.Entries[0]).Item.IsInstant)
            {
                TweakPanel.AddTweakAction(this, () => package.Buy(3, TrackLocation.TweakPanel, null, null, null), "Buy " + package + " x 3", DoAfterAction.Refresh);
                TweakPanel.AddTweakAction(this, () => package.Buy(5, TrackLocation.TweakPanel, null, null, null), "Buy " + package + " x 5", DoAfterAction.Refresh);
            }
        }

        /// <summary>
        /// Bundles without exactly one price are logged and skipped, which is why GetBundlePrice
        /// can read Prices[0] without checking.
        /// </summary>
        private void ParseSpilBundles()
        {
            for (var i = 0; i < ShopData.Bundles.Count; i++)
            {
                var bundle = ShopData.Bundles[i];

                if (bundle.Prices.Count != 1)
                {
                    Debug.LogError("Expected bundle to have 1 price: " + bundle.Name);
                    continue;
                }

                ParseSpilBundle(bundle);
            }
        }

        private void ParseSpilBundle(Bundle bundle)
        {
            var price = GetBundlePrice(bundle);

            var entries = GetPackageEntriesFromBundle(bundle);
            if (entries == null)
            {
                return;
            }

            // The bundle name becomes the package ID, with no promotion, an empty label and a
            // default end date; FindPackageByID later matches bundles on that name.
            AddPackage(new Package(bundle.Name, price, false, string.Empty, default(DateTime), entries));
        }

        /// <summary>
        /// Packages with a null or empty id, failing IsPackageValid or with a null item list are
        /// skipped; null items are skipped one by one.
        /// </summary>
        private void ParseSpilPackages()
        {
            var spilPackages = SpilGames.Unity.Spil.Instance.GetPackagesAndPromotions();

            if (spilPackages == null)
            {
                Debug.LogError("spilPackages == null");
                return;
            }

            for (var i = 0; i < spilPackages.Packages.Count; i++)
            {
                var spilPackage = spilPackages.Packages[i];

                if (spilPackage == null)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(spilPackage.Id))
                {
                    continue;
                }

                if (!IsPackageValid(spilPackage))
                {
                    continue;
                }

                // If any single entry fails to parse, the whole package is dropped rather than
                // sold with missing contents.
                var skipPackage = false;

                var entries = new List<PackageEntry>();
                if (spilPackage.Items == null)
                {
                    continue;
                }

                for (var j = 0; j < spilPackage.Items.Count; j++)
                {
                    var packageItem = spilPackage.Items[j];

                    if (packageItem == null)
                    {
                        continue;
                    }

                    var entry = ParsePackageEntry(spilPackage, packageItem);
                    if (entry == null)
                    {
                        skipPackage = true;
                        break;
                    }

                    entries.Add(entry);
                }

                if (skipPackage)
                {
                    continue;
                }

                var id = spilPackage.Id;

                Package package;
                // With an active promotion, one Package is created per promotion entry, all
                // sharing the same id, price and entries but carrying that promotion's label and
                // end time; each is added and registered with the IAP service.
                if (spilPackage.HasActivePromotion() && spilPackage.promotions != null)
                {
                    foreach (var promotion in spilPackage.promotions)
                    {
                        package = new Package(id, Price.InAppPurchase(id), spilPackage.HasActivePromotion(), promotion.discountLabel, promotion.endTime, entries);
                        AddPackage(package);
                        iapService.Reference.RegisterPackage(package);
                    }
                }
                else
                {
                    package = new Package(id, Price.InAppPurchase(id), spilPackage.HasActivePromotion(), null, DateTime.MinValue, entries);
                    AddPackage(package);
                    iapService.Reference.RegisterPackage(package);
                }
            }
        }

        /// <summary>
        /// Requires at least one item and a numeric id on every item; this check is what lets
        /// ParsePackageEntry call int.Parse directly.
        /// </summary>
        private static bool IsPackageValid(SpilGames.Unity.Helpers.IAPPackages.Package spilPackage)
        {
            if (spilPackage.Items == null || spilPackage.Items.Count == 0)
            {
                Debug.LogError("Found package without items");
                return false;
            }

            for (var i = 0; i < spilPackage.Items.Count; i++)
            {
                var item = spilPackage.Items[i];

                int temp;
                if (!int.TryParse(item.Id, out temp))
                {
                    Debug.LogError("Item id is not an int: " + item.Id);
                    return false;
                }
            }

            return true;
        }

        private static PackageEntry ParsePackageEntry(SpilGames.Unity.Helpers.IAPPackages.Package spilPackage, PackageItem packageItem)
        {
            // Cannot fail here because IsPackageValid already checked that every item id parses as
            // an int.
            var itemId = int.Parse(packageItem.Id);
            // Currency ids yield a promotable currency amount; any other id is resolved to a Spil
            // item, then to an inventory item by its lower-cased name.
            if (CurrencyTypes.IsCurrencyId(itemId))
            {
                var amount = GetPromotableAmount(packageItem, spilPackage.HasActivePromotion());
                if (amount == null)
                {
                    return null;
                }

                return new CurrencyPackageEntry(
                    CurrencyTypes.GetType(itemId),
                    amount);
            }

            var spilItem = ShopData.GetItem(itemId);
            if (spilItem == null)
            {
                Debug.LogError("Unknown item id: " + itemId);
                return null;
            }

            var item = spilService.Reference.Inventory.GetItemByName(spilItem.Name.ToLower());
            if (item == null)
            {
                Debug.LogWarning("Unknown item name: " + spilItem.Name.ToLower());
                return null;
            }

            // The real value is parsed as a float and truncated, so a value of 2.9 gives an amount
            // of 2.
            return new ItemPackageEntry(
                item,
                (int)float.Parse(packageItem.GetRealValue()));
        }

        /// <summary>
        /// The original value is required; a null promotion value leaves promotionValue at 0. For
        /// example, original "100" and promotion "150" give PromotableAmount(100, 150,
        /// activePromotion), while an unparsable promotion value rejects the entry.
        /// </summary>
        private static PromotableAmount GetPromotableAmount(PackageItem item, bool activePromotion)
        {
            float originalValue;
            float promotionValue = 0;

            if (!float.TryParse(item.OriginalValue, out originalValue))
            {
                Debug.LogError("Item original value is not a float: " + item.OriginalValue);
                return null;
            }

            if (item.PromotionValue != null && !float.TryParse(item.PromotionValue, out promotionValue))
            {
                Debug.LogError("Item promotion value is not a float: " + item.PromotionValue);
                return null;
            }

            return new PromotableAmount(originalValue, promotionValue, activePromotion);
        }

        /// <summary>
        /// Runs a restore with a callback that only logs the outcome and the restored count.
        /// </summary>
        private void OnPlayerInitialized()
        {
            RestorePurchases((success, count) =>
            {
                if (success)
                {
                    Debug.Log("Restored " + count + " purchases succesfully");
                }
                else
                {
                    Debug.LogError("Failed to restore purchases");
                }
            });
        }

        /// <summary>
        /// On failure the callback gets a count of 0; the callback may be null.
        /// </summary>
        public void RestorePurchases(OnRestorePurchasesDelegate callback)
        {
            iapService.Reference.RestorePurchases((result, productIds) =>
            {
                var restoredCount = 0;

                if (result)
                {
                    restoredCount = HandleRestorePurchases(productIds);
                }

                if (callback != null)
                {
                    callback(result, restoredCount);
                }
            });
        }

        /// <summary>
        /// For each restored product, only the first package whose IAP ID matches is granted once
        /// and a restored event is dispatched. Products matching no package are ignored, so the
        /// count is the number of matched products.
        /// </summary>
        private int HandleRestorePurchases(IList<RestoredPurchase> productIds)
        {
            var restoredCount = 0;

            for (var i = 0; i < productIds.Count; i++)
            {
                // Reading through Packages calls Initialize, which is a no-op once the flag is
                // set.
                for (var j = 0; j < Packages.Count; j++)
                {
                    if (Packages[j].Price.InAppPurchaseID != productIds[i].ProductID)
                    {
                        continue;
                    }

                    Packages[j].Obtain(1, "Restored purchase", TrackLocation.RestorePurchase, null);
                    Events.Purchases.DispatchOnRestored(productIds[i].ProductID, productIds[i].TransactionID, productIds[i].PurchaseDate);
                    restoredCount++;

                    break;
                }
            }

            return restoredCount;
        }

        /// <summary>
        /// Spil game data event handler, subscribed in Initialize.
        /// </summary>
        private void OnGameDataUpdated()
        {
            UpdateSpilBundles();
        }

        /// <summary>
        /// Each valid bundle updates the package with the same name in place or is parsed as a new
        /// package. Bundles that vanish from the data keep their existing packages.
        /// </summary>
        private void UpdateSpilBundles()
        {
            for (var i = 0; i < ShopData.Bundles.Count; i++)
            {
                var bundle = ShopData.Bundles[i];

                if (bundle.Prices.Count != 1)
                {
                    Debug.LogError("Expected bundle to have 1 price: " + bundle.Name);
                    continue;
                }

                var packageToUpdate = FindPackageByID(bundle);

                if (packageToUpdate == null)
                {
                    ParseSpilBundle(bundle);
                }
                else
                {
                    UpdateSpilBundle(packageToUpdate, bundle);
                }
            }
        }

        /// <summary>
        /// Entries are resolved before the price, so a bundle with an unknown item leaves the
        /// existing package untouched.
        /// </summary>
        private void UpdateSpilBundle(Package packageToUpdate, Bundle bundle)
        {
            var entries = GetPackageEntriesFromBundle(bundle);
            if (entries == null)
            {
                return;
            }

            var price = GetBundlePrice(bundle);

            packageToUpdate.UpdatePackage(price, entries);
        }

        /// <summary>
        /// All or nothing: one unknown item id or inventory name returns null for the whole bundle.
        /// </summary>
        private static List<PackageEntry> GetPackageEntriesFromBundle(Bundle bundle)
        {
            var result = new List<PackageEntry>();

            for (var i = 0; i < bundle.Items.Count; i++)
            {
                var spilItem = ShopData.GetItem(bundle.Items[i].Id);

                if (spilItem == null)
                {
                    Debug.LogError("Unknown item id: " + bundle.Items[i].Id);
                    return null;
                }

                var item = spilService.Reference.Inventory.GetItemByName(spilItem.Name.ToLower());

                if (item == null)
                {
                    Debug.LogWarning("Unknown item name: " + spilItem.Name.ToLower());
                    return null;
                }

                result.Add(new ItemPackageEntry(item, bundle.Items[i].Amount));
            }

            return result;
        }

        private static Price GetBundlePrice(Bundle bundle)
        {
            // Uses the single price guaranteed by the one-price check: its currency id selects the
            // currency type and its value sets the cost.
            return Price.Currency(CurrencyTypes.GetType(bundle.Prices[0].CurrencyId), bundle.Prices[0].Value);
        }

        /// <summary>
        /// Linear search comparing each package ID to the bundle name, so it can also match an IAP
        /// package whose id equals that name.
        /// </summary>
        public Package FindPackageByID(Bundle bundle)
        {
            for (var i = 0; i < packages.Count; i++)
            {
                if (packages[i].ID == bundle.Name)
                {
                    return packages[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Callback for Shop.RestorePurchases ()
        /// </summary>
        public delegate void OnRestorePurchasesDelegate(bool success, int productsRestoredCount);
    }
}
