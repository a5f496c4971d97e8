/*
 * Implements the purchase service interface for builds that cannot buy anything. It reports itself
 * as initialized and online, but Pay always fails, a restore reports failure with an empty list,
 * and every price is treated as invalid and unpaid.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.IAP
{
	public class PlaytestIAPService : IInAppPurchaseService
	{
		private const string ERROR_MESSAGE = "Purchases are not available in this version";
		
		public event Action OnInitializedEvent;
		public event Action OnInitializedFailedEvent;

		public bool IsInitialized
		{
			get { return true; }
		}

		public bool IsOffline
		{
			get { return false; }
		}
		
		public void RegisterPackage(Package package)
		{

		}

		/// <summary>
		/// Nothing to set up, so OnInitializedEvent and OnInitializedFailedEvent are never raised.
		/// </summary>
		public void Initialize()
		{
			
		}

		public void Pay(Price price, PaymentCallback callback)
		{
			// The callback runs synchronously, before Pay returns.
			callback(PaymentResult.Failed, ERROR_MESSAGE);
		}

		public void RestorePurchases(RestorePurchasesCallback callback)
		{
			callback(false, new List<RestoredPurchase>());
		}
		
		public string GetDisplayName(Price price)
		{
			return "Not available in this version";
		}

		public string GetDisplayPrice(Price price)
		{
			return "N/A";
		}

		public bool HasPaidPrice(Price price)
		{
			return false;
		}

		public bool IsPriceValid(Price price)
		{
			return false;
		}
	}
} 
