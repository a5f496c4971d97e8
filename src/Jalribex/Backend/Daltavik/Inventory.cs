/*
 * Keeps the player's items and soft and hard currency in step with the Spil player-data backend,
 * and carries out purchases. Initialize runs once, lazily, from most public entry points. It
 * builds the item list by calling each item type's static GenerateAllItems through reflection,
 * maps lowercase shop names to backend ids, and subscribes to player-data updates so the
 * observable currency fields follow the wallet. Buy and ConvertHardToSoftCurrency both go through
 * Pay, which charges the wallet or hands off to the in-app purchase service. When currency setup
 * failed, balances are kept only in the local observables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.TweakPanel;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Tablet.Header;
using SpilGames.Unity;
using SpilGames.Unity.Base.SDK;
using SpilGames.Unity.Helpers.GameData;
using UnityEngine;
using Application = UnityEngine.Application;
using Random = UnityEngine.Random;
using Item = Pelsara.Jalribex.Backend.Daltavik.Items.Item;

namespace Pelsara.Jalribex.Backend.Daltavik
{
	[TweakableClass("Backend")]
	[RequireComponent(typeof(SpilService))]
	public class Inventory : MonoBehaviour
	{
		/// <summary>
		/// Handles every price whose type is not Currency; Pay passes the caller's callback
		/// straight to it.
		/// </summary>
		private static readonly ServiceReference<IInAppPurchaseService> iapService
			= new ServiceReference<IInAppPurchaseService>();

		private static readonly ServiceReference<GameConfigService> gameConfigService = new ServiceReference<GameConfigService>();

		private readonly ServiceReference<PopupWindowService> popupService = new ServiceReference<PopupWindowService>();

		/// <summary>
		/// Guards Initialize so that the event subscription and LoadItems run only once.
		/// </summary>
		private bool isInitialized;

		/// <summary>
		/// Keys are lowercased shop item names, so every lookup must lowercase its input first;
		/// values are backend item ids.
		/// </summary>
		private readonly Dictionary<string, int> nameToItemId = new Dictionary<string, int>();
		/// <summary>
		/// Set at the start of every Pay and cleared when Buy's payment callback runs; a focus
		/// regain while it is still set starts ProcessingPendingPurchase.
		/// </summary>
		private bool isPendingPurchase;
		/// <summary>
		/// Seconds of wall-clock time ProcessingPendingPurchase waits before it gives up on a
		/// purchase.
		/// </summary>
		private double maxTimeout = 3;

		[TweakableField(TweakFlag.ReadOnly)]
		private readonly List<Item> items = new List<Item>();

		private IList<Item> readOnlyItems;

		[TweakableField(TweakFlag.ReadOnly)]
		private ObscuredObservableInt hardCurrency;

		[TweakableField(TweakFlag.ReadOnly)]
		private ObscuredObservableInt softCurrency;

		/// <summary>
		/// Triggers initialization so the list is filled before first use. It then caches a
		/// read-only wrapper over the same list, so callers see the items but cannot change it.
		/// </summary>
		public IList<Item> Items
		{
			get
			{
				Initialize();

				if (readOnlyItems == null)
				{
					readOnlyItems = items.AsReadOnly();
				}

				return readOnlyItems;
			}
		}

		private void SetPendingPurchase()
		{
			isPendingPurchase = true;
		}
		
		private void ConfirmPendingPurchase()
		{
			isPendingPurchase = false;
		}

		/// <summary>
		/// Returning to the app, for example after an external store dialog, while a purchase is
		/// still open starts the timeout watch.
		/// </summary>
		private void OnApplicationFocus(bool focus)
		{
			if (focus && isPendingPurchase)
			{
				StartCoroutine(ProcessingPendingPurchase());
			}
		}

		/// <summary>
		/// Waits in half-second steps measured with DateTime.Now, so time actually spent suspended
		/// also counts. With maxTimeout 3, about six steps pass before the check. If the flag is
		/// still set after that, a critical error popup appears whose only button quits the
		/// application.
		/// </summary>
		private IEnumerator ProcessingPendingPurchase()
		{
			double currentTimeout = 0;

			while (currentTimeout < maxTimeout && isPendingPurchase)
			{
				var currentDate = DateTime.Now;
				yield return new WaitForSeconds(.5f);
				currentTimeout += DateTime.Now.Subtract(currentDate).TotalSeconds;
			}

			if (isPendingPurchase)
			{
				popupService.Reference.ShowPopup(LocalizationKeys.PopUpErrorTitle.Localized,
					LocalizationKeys.PopUpCriticalError.Localized,
					LocalizationKeys.ButtonQuit.Localized, string.Empty, Application.Quit, size: PopupWindowService.PopUpSize.medium);
			}
		}

		/// <summary>
		/// Builds a tracking reason, pays buyCount times the package price through Pay, and on
		/// success obtains the package contents. The caller's callback fires after Obtain completes
		/// on success, or right away on failure. In both cases it receives the payment result and
		/// error.
		/// </summary>
		public void Buy(Package package, int buyCount, TrackLocation location, PaymentCallback callback, string specialReason = null, string reasonDetails = null)
		{
			Initialize();

			string reason = specialReason;

			if (reason == null)
			{
				// For example, package P bought 3 times gives "Bought package P x 3"; the count is
				// left out when buyCount is 1.
				reason = "Bought package " + package;
				if (buyCount > 1)
				{
					reason += " x " + buyCount;
				}
			}
			else if (reasonDetails != null)
			{
				// The count is appended to the details only when a custom reason and details were
				// both given.
				reasonDetails += " x " + buyCount;
			}

			reason = reason.Replace("\"", "'");
			
			Pay(buyCount, package.Price, reason, location, (result, error) =>
			{
				// Clears the pending flag on success and failure alike, so the focus watch does
				// not raise an error afterwards.
				ConfirmPendingPurchase();
			
				if (result == PaymentResult.Success)
				{
					package.Obtain(buyCount, reason, location, callback:
						() =>
						{
							if (callback != null)
							{
								callback(result, error);
							}
						});
				}
				else
				{
					Debug.LogWarning("Cannot buy package: " + error);
					if (callback != null)
					{
						callback(result, error);
					}
				}
			}, reasonDetails);
		}

		/// <summary>
		/// Removes exactly one unit. An unknown name resolves to id -1 through GetItemID.
		/// </summary>
		public void Consume(Item item, string reason, TrackLocation location)
		{
			InventoryData.Inventory.Subtract(GetItemID(item.NameInSLOT), 1, reason, location.ToString());
		}

		/// <summary>
		/// The optional callback is bound to a one-shot handler. It fires on the first player-data
		/// update whose reason string equals this call's reason, then unsubscribes itself. Reasons
		/// are therefore what tie a backend update to its request.
		/// </summary>
		public void Obtain(Item item, int count, string reason, TrackLocation location, Action inventoryUpdatedCallback)
		{
			if (inventoryUpdatedCallback != null)
			{
				SpilGames.Unity.Base.Implementations.SpilUnityImplementationBase.PlayerDataUpdated onPlayerDataUpdated = null;
				onPlayerDataUpdated = (_reason, updatedData) =>
				{
					if (_reason == reason)
					{
						inventoryUpdatedCallback();
						Spil.Instance.OnPlayerDataUpdated -= onPlayerDataUpdated;
					}
				};

				Spil.Instance.OnPlayerDataUpdated += onPlayerDataUpdated;
			}

			InventoryData.Inventory.Add(GetItemID(item.NameInSLOT), count, reason, location.ToString());
		}

		/// <summary>
		/// Compares names without case and sums the amounts of all matching entries, so duplicate
		/// backend entries add up. It returns 0 when nothing matches.
		/// </summary>
		public int GetItemOwnedCount(string nameInSLOT)
		{
			int total = 0;

			nameInSLOT = nameInSLOT.ToLowerInvariant();

			for (int i = 0; i < InventoryData.Inventory.Items.Count; i++)
			{
				var playerItem = InventoryData.Inventory.Items[i];
				if (playerItem.Name.ToLowerInvariant() == nameInSLOT)
				{
					total += playerItem.Amount;
				}
			}

			return total;
		}

		public bool IsValidItemName(string nameInSLOT)
		{
			return nameToItemId.ContainsKey(nameInSLOT.ToLowerInvariant());
		}

		/// <summary>
		/// Marks a purchase as pending before anything else. Currency prices are settled
		/// synchronously against the wallet and the callback runs before Pay returns. Other prices
		/// go to the IAP service, which invokes the callback itself.
		/// </summary>
		private void Pay(int buyCount, Price price, string reason, TrackLocation location, PaymentCallback callback, string reasonDetails = null)
		{
			Initialize();
			
			SetPendingPurchase();

			if (price.Type == PriceType.Currency)
			{
				// For example, a price of 40 soft currency with buyCount 3 needs a balance of at
				// least 120.
				int totalAmount = price.CurrencyAmount * buyCount;
				if (InventoryData.GetCurrencyBalance(CurrencyTypes.GetID(price.CurrencyType)) < totalAmount)
				{
					callback(PaymentResult.Failed, "Woops! Not enough currency");
				}
				else
				{
					InventoryData.Wallet.Subtract(CurrencyTypes.GetID(price.CurrencyType), totalAmount, reason,
						location.ToString(), reasonDetails);
					// Pushes the new wallet balance into the observables at once instead of
					// waiting for the backend update event.
					UpdateCurrencies();
					callback(PaymentResult.Success);
				}
			}
			else
			{
				iapService.Reference.Pay(price, callback);
			}
		}

		/// <summary>
		/// Returns -1 and logs a warning when the lowercase name is not in the shop mapping.
		/// </summary>
		private int GetItemID(string itemName)
		{
			Initialize();

			itemName = itemName.ToLowerInvariant();

			int id;
			if (nameToItemId.TryGetValue(itemName, out id))
			{
				return id;
			}

			Debug.LogWarning("Cannot find item " + itemName);
			return -1;
		}

		public void AddCurrency(CurrencyType type, int amount, string reason, TrackLocation location, Action callback = null)
		{
			AddCurrency(type, amount, reason, location, null, callback);
		}

		/// <summary>
		/// When currency setup failed, it only changes the local observable and calls the callback
		/// at once. Otherwise it adds to the backend wallet. If a callback was given, it polls
		/// every frame until the balance differs from the value read before the add, then calls the
		/// callback once. The transmitter is handed to CurrenciesGUI first.
		/// </summary>
		public void AddCurrency(CurrencyType type, int amount, string reason, TrackLocation location, Transform transmitter, Action callback = null)
		{
			Initialize();

			if (CurrencyTypes.InitializationFailed)
			{
				switch (type)
				{
					case CurrencyType.Soft:
					{
						softCurrency.Add(amount);
						if (callback != null)
						{
							callback();
						}
						return;
					}
					case CurrencyType.Hard:
					{
						hardCurrency.Add(amount);
						if (callback != null)
						{
							callback();
						}
						return;
					}
					default:
						throw new ArgumentOutOfRangeException("type", type, null);
				}
			}
			CurrenciesGUI.SetTransmitter(transmitter);
			// Snapshot taken before the wallet add; the polling routine compares against it to
			// detect that the add has landed.
			int currentAmount = GetCurrency(type);
			InventoryData.Wallet.Add(CurrencyTypes.GetID(type), amount, reason, location.ToString());

			if (callback != null)
			{
				Routine routine = null;

				routine = Routine.Update(() =>
				{
					// Returns while routine is still unassigned or already cleared, so the
					// callback can fire at most once and only with a valid routine to stop.
					if (routine == null)
					{
						return;
					}

					if (GetCurrency(type) == currentAmount)
					{
						return;
					}
					
					callback();
					routine.Stop();
					routine = null;
				});
			}
			
			UpdateCurrencies();
		}

		/// <summary>
		/// Reads the backend wallet normally. It falls back to the local observables only when
		/// currency setup failed, and any other currency type throws.
		/// </summary>
		public int GetCurrency(CurrencyType type)
		{
			if (!CurrencyTypes.InitializationFailed)
			{
				return InventoryData.GetCurrencyBalance(CurrencyTypes.GetID(type));
			}

			switch (type)
			{
				case CurrencyType.Soft:
					return softCurrency.Value;
				case CurrencyType.Hard:
					return hardCurrency.Value;
				default:
					throw new ArgumentOutOfRangeException("type", type, null);
			}
		}

		/// <summary>
		/// Does nothing in fallback mode, because there the observables are the only store and must
		/// not be overwritten.
		/// </summary>
		private void UpdateCurrencies()
		{
			if (CurrencyTypes.InitializationFailed)
			{
				return;
			}

			softCurrency.Set(InventoryData.GetCurrencyBalance(CurrencyTypes.GetID(CurrencyType.Soft)));
			hardCurrency.Set(InventoryData.GetCurrencyBalance(CurrencyTypes.GetID(CurrencyType.Hard)));
		}

		public IObservableReadOnlyInt HardCurrency
		{
			get
			{
				Initialize();
				return hardCurrency.AsReadOnly();
			}
		}

		public IObservableReadOnlyInt SoftCurrency
		{
			get
			{
				Initialize();
				return softCurrency.AsReadOnly();
			}
		}

		private SpilGameDataHelper ShopData
		{
			get { return Spil.GameData; }
		}

		private SpilGames.Unity.Helpers.PlayerData.PlayerDataHelper InventoryData
		{
			get { return Spil.PlayerData; }
		}

		/// <summary>
		/// The observables are created before UpdateCurrencies because that method writes into
		/// them. The flag is set last.
		/// </summary>
		public void Initialize()
		{
			if (isInitialized)
			{
				return;
			}
			
			softCurrency = new ObscuredObservableInt();
			hardCurrency = new ObscuredObservableInt();			

			UpdateCurrencies();
			
			Spil.Instance.OnPlayerDataUpdated += OnPlayerDataUpdated;

			LoadItems();
			isInitialized = true;
		}

		private void OnPlayerDataUpdated(string reason, PlayerDataUpdatedData updateddata)
		{
			UpdateCurrencies();
		}

		/// <summary>
		/// Searches this assembly for Item and every subclass, and calls a static GenerateAllItems
		/// where one exists. Each such method appends its items to the shared list. Types without
		/// the method, such as the abstract base, are skipped.
		/// </summary>
		private void LoadItems()
		{
			IList<Type> types = GetType().Assembly.GetTypes().Where(t => typeof (Item).IsAssignableFrom(t)).ToArray();
			for (int i = 0; i < types.Count; i++)
			{
				var m = types[i].GetMethod("GenerateAllItems",
					BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);

				if (m == null)
				{
					continue;
				}

				m.Invoke(null, new object[] {items});
			}

			// Dictionary.Add throws if two shop items share a name once lowercased.
			for (int i = 0; i < ShopData.Items.Count; i++)
			{
				var shopItem = ShopData.Items[i];
				string itemID = shopItem.Name.ToLowerInvariant();
				nameToItemId.Add(itemID, shopItem.Id);
			}
		}

		/// <summary>
		/// Tweak-panel helpers that grant 500 soft or 50 hard currency, tracked with reason "Used
		/// cheat".
		/// </summary>
		[TweakAction]
		private void AddSoftCurrency()
		{
			AddCurrency(CurrencyType.Soft, 500, "Used cheat", TrackLocation.TweakPanel);
		}

		[TweakAction]
		private void AddHardCurrency()
		{
			AddCurrency(CurrencyType.Hard, 50, "Used cheat", TrackLocation.TweakPanel);
		}


		/// <summary>
		/// Resets the backend inventory and then quits the application.
		/// </summary>
		[TweakAction]
		private void ResetInventory()
		{
			Spil.Instance.ResetInventory();
			Application.Quit();
		}

		/// <summary>
		/// Divides the wanted soft amount by the configured gems-to-coins rate, applies one
		/// threshold discount and rounds up. Amounts of zero or less cost 0 hard currency. For
		/// example, with rate 10 and 250 coins, the base cost is 25 gems. If the matching threshold
		/// gives 20%, that becomes 25 × 0.8 = 20 gems.
		/// </summary>
		public static Price GetHardCurrencyNeededToConvertTo(int softCurrency)
		{
			if (softCurrency <= 0)
			{
				return Price.Currency(CurrencyType.Hard, 0);
			}

			float conversionRatio = gameConfigService.Reference.GeneralSettings.GemsToCoinsConversionRate;
			var discountThresholds = gameConfigService.Reference.GeneralSettings.GemsToCoinsConversionDiscountThresholds;
			float gemCost = softCurrency/conversionRatio;

			// Walks from the end of the list and takes the first threshold that the amount
			// reaches. With thresholds listed in ascending order, this is the largest applicable
			// discount.
			for (var i = discountThresholds.Count - 1; i >= 0; i--)
			{
				if (softCurrency >= discountThresholds[i].currencyThreshold)
				{
					gemCost *= (100 - discountThresholds[i].discountPercentage) / 100f;
					break;
				}
			}

			// Rounds up, so any fraction costs a whole extra gem; for example, 12.1 becomes 13.
			int gemAmount = Mathf.CeilToInt(gemCost);
			return Price.Currency(CurrencyType.Hard, gemAmount);
		}
		
		/// <summary>
		/// Pays the computed hard price once. On success it adds the soft amount and reports to the
		/// caller only after the added balance shows up; on failure it reports right away.
		/// </summary>
		public void ConvertHardToSoftCurrency(int softCurrency, PaymentCallback paymentCallback)
		{
			Price hardCurrencyCost = GetHardCurrencyNeededToConvertTo(softCurrency);

			Pay(1, hardCurrencyCost, "Conversion of currency", TrackLocation.ConvertHardToSoftCurrencyPopUp, callback: (result, error) =>
			{
				if (result == PaymentResult.Success)
				{
					AddCurrency(CurrencyType.Soft, softCurrency, "Conversion of currency",
						TrackLocation.ConvertHardToSoftCurrencyPopUp, () =>
						{
							if (paymentCallback != null)
							{
								paymentCallback(result, error);
							}
						});
				}
				else
				{
					Debug.LogWarning("Cannot convert currency: " + error);
					if (paymentCallback != null)
					{
						paymentCallback(result, error);
					}
				}
			});
		}
		
		/// <summary>
		/// Searches the generated item list, not the shop mapping, ignoring case. It returns null
		/// when no item has that name.
		/// </summary>
		public Item GetItemByName(string nameInSlot)
		{
			nameInSlot = nameInSlot.ToLowerInvariant();

			for (int i = 0; i < items.Count; i++)
			{
				if (items[i].NameInSLOT.ToLowerInvariant() == nameInSlot)
				{
					return items[i];
				}
			}
			return null;
		}

		public bool CanPayPrice(Price targetPrice)
		{
			return CanPayPrice(targetPrice, 1);
		}

		/// <summary>
		/// Looks only at the currency type and compares against the observable balances, multiplied
		/// by the amount. CurrencyType.None is always payable, and an unknown type throws.
		/// </summary>
		public bool CanPayPrice(Price targetPrice, int amount)
		{
			switch (targetPrice.CurrencyType)
			{
				case CurrencyType.None:
					return true;
				case CurrencyType.Soft:
					if (SoftCurrency.Value >= targetPrice.CurrencyAmount*amount)
					{
						return true;
					}
					break;
				case CurrencyType.Hard:
					if (HardCurrency.Value >= targetPrice.CurrencyAmount*amount)
					{
						return true;
					}
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}
			
			return false;
		}
	}
}
