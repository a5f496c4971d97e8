/*
 * Describes a price paid either in game currency or as an in-app purchase, with factories for each
 * kind. Display text, validity and the numeric value of an in-app price come from the in-app
 * purchase service, and only once that service is initialized. Comparison uses that numeric value
 * for in-app prices and the amounts for currency prices. AsMultiple scales only currency prices,
 * rounding up.
 */
using System;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.IAP;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik
{
	public class Price : IComparable<Price>
	{
		public PriceType Type { get; private set; }
		public CurrencyType CurrencyType { get; private set; }

		public int CurrencyAmount { get; private set; }

		public string InAppPurchaseID { get; private set; }

		#region initializer

		private static ServiceReference<IInAppPurchaseService> iapService;

		#endregion
		
		#region Variables

		/// <summary>
		/// Cached parsed store price; it is filled only after the service is initialized.
		/// </summary>
		private float? iapPriceValue;

		#endregion

		public float IAPPriceValue
		{
			get
			{
				if (Type != PriceType.InAppPurchase)
				{
					// Non-IAP prices, and prices seen before the service is ready, report MaxValue
					// without caching, so they sort last among IAP values.
					return float.MaxValue;
				}

				if (!iapService.Reference.IsInitialized)
				{
					return float.MaxValue;
				}

				if (iapPriceValue != null)
				{
					return iapPriceValue.Value;
				}

				//Get the number part of the priceString
				var numberString = DisplayPrice.Replace(',', '.')
					.Where(c => char.IsDigit(c) || c == '.')
					.Aggregate(string.Empty, (s, c) => s + c);

				float parsed;
				iapPriceValue = float.TryParse(numberString, out parsed) ? parsed : float.MaxValue;
				
				return iapPriceValue.Value;
			}
		}
		
		#region Initializers
		
		public static Price InAppPurchase(string iapId)
		{
			var p = new Price();
			p.Type = PriceType.InAppPurchase;
			p.InAppPurchaseID = iapId;
			return p;
		}

		public static Price Currency(CurrencyType currencyType, int amount)
		{
			// Type is not assigned here.
			var p = new Price();
			p.CurrencyType = currencyType;
			p.CurrencyAmount = amount;
			return p;
		}

		#endregion

		#region Display Price with Amount

		
		public string DisplayPriceWithAmount(int amount)
		{
			switch(Type)
			{
				case PriceType.Currency:
					// Currency prices multiply by amount; for example, 50 with an amount of 3
					// shows "150". IAP prices ignore the amount.
					return (CurrencyAmount * amount).ToString();
				case PriceType.InAppPurchase:
					if(iapService.Reference.IsInitialized)
					{
						return iapService.Reference.GetDisplayPrice(this);
					}
					return "Price not found";
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
		
		#endregion

		public string DisplayPrice
		{
			get
			{
				switch (Type)
				{
					case PriceType.Currency:
						return CurrencyAmount.ToString();
					case PriceType.InAppPurchase:
						if (iapService.Reference.IsInitialized)
						{
							return iapService.Reference.GetDisplayPrice(this);
						}
						return "Price not found";
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		public bool IsValid
		{
			get
			{
				if (Type != PriceType.InAppPurchase)
				{
					// Currency prices are always valid; IAP validity comes from the service.
					return true;
				}
				return iapService.Reference.IsPriceValid(this);
			}
		}
		
		#region Overridden methods

		public override string ToString()
		{
			switch (Type)
			{
				case PriceType.Currency:
					return CurrencyType + "-" + CurrencyAmount;
				case PriceType.InAppPurchase:
					return "IAP-" + InAppPurchaseID;
				default:
					throw new ArgumentOutOfRangeException("Type", Type, "Unknown price type");
			}
		}

		#endregion
		
		public int CompareTo(Price otherPrice)
		{
			if (Type == otherPrice.Type)
			{
				if (Type == PriceType.InAppPurchase)
				{
					// In-app prices compare by their parsed store values.
					return IAPPriceValue.CompareTo(otherPrice.IAPPriceValue);
				}

				if (CurrencyType == otherPrice.CurrencyType)
				{
					return CurrencyAmount.CompareTo(otherPrice.CurrencyAmount);
				}
				// Negated, so differing currency types, and below differing price types, sort in
				// reverse enum order.
				return -CurrencyType.CompareTo(otherPrice.CurrencyType);
			}
			return -Type.CompareTo(otherPrice.Type);
		}

		public Price AsMultiple(float multiplier)
		{
			switch (Type)
			{
				case PriceType.Currency:
					// For example, 10 with multiplier 1.25 gives CeilToInt(12.5) = 13.
					return Currency(CurrencyType, Mathf.CeilToInt(CurrencyAmount * multiplier));
				case PriceType.InAppPurchase:
					throw new InvalidOperationException("Cannot get multiple price of IAPs");
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
