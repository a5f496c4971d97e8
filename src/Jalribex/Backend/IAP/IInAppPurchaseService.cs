/*
 * Contract for in-app purchases. It covers registering packages, initializing with success and
 * failure events, paying a price, and restoring past purchases through callbacks. It also gives
 * display text and validity checks for a price.
 */
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.PackageEntries;

using System;
using System.Collections.Generic;

namespace Pelsara.Jalribex.Backend.IAP
{
	public enum PaymentResult
	{
		Pending,
		Success, 
		Failed,
		Cancelled
	}

	public delegate void RestorePurchasesCallback(bool success, List<RestoredPurchase> restoredPurchases);
	/// <summary>
	/// error defaults to null, so a result can be reported without a message.
	/// </summary>
	public delegate void PaymentCallback(PaymentResult result, string error = null);
	
	public interface IInAppPurchaseService
	{
		event Action OnInitializedEvent;
		event Action OnInitializedFailedEvent;

		bool IsInitialized { get; }
		bool IsOffline { get; }

		void RegisterPackage(Package package);

		void Initialize();

		void Pay( Price price, PaymentCallback callback );
		void RestorePurchases( RestorePurchasesCallback callback );

		string GetDisplayName( Price price );
		string GetDisplayPrice ( Price price );

		bool HasPaidPrice( Price price );
		bool IsPriceValid( Price price );
	}
}
