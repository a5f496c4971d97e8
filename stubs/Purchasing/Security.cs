// Stand-in for Unity IAP receipt validation (UnityEngine.Purchasing.Security): a receipt validates only if the stand-in store issued it for this app; anything else throws IAPSecurityException.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException() { }

		public IAPSecurityException( string message ) : base( message ) { }
	}

	public class InvalidReceiptDataException : IAPSecurityException
	{
		public InvalidReceiptDataException( string message ) : base( message ) { }
	}

	public class InvalidBundleIdException : IAPSecurityException
	{
		public InvalidBundleIdException( string message ) : base( message ) { }
	}

	public interface IPurchaseReceipt
	{
		string transactionID { get; }
		string productID { get; }
		DateTime purchaseDate { get; }
	}

	public class GooglePlayReceipt : IPurchaseReceipt
	{
		public GooglePlayReceipt( string productID, string transactionID, string packageName, string purchaseToken, DateTime purchaseTime )
		{
			this.productID = productID;
			this.transactionID = transactionID;
			this.packageName = packageName;
			this.purchaseToken = purchaseToken;
			purchaseDate = purchaseTime;
		}

		public string productID { get; private set; }
		public string transactionID { get; private set; }
		public string packageName { get; private set; }
		public string purchaseToken { get; private set; }
		public DateTime purchaseDate { get; private set; }
	}

	/// <summary>
	/// The stand-in store holds no keys, so the obfuscated key data is empty.
	/// </summary>
	public static class GooglePlayTangle
	{
		public static byte[] Data()
		{
			return new byte[0];
		}
	}

	public static class AppleTangle
	{
		public static byte[] Data()
		{
			return new byte[0];
		}
	}

	public class CrossPlatformValidator
	{
		private readonly string appBundleId;

		/// <summary>
		/// Both keys are ignored here, where Unity IAP checks the receipt's signature with them;
		/// only the issuing store and the bundle id are checked.
		/// </summary>
		public CrossPlatformValidator( byte[] googlePublicKey, byte[] appleRootCert, string appBundleId )
		{
			this.appBundleId = appBundleId;
		}

		public IPurchaseReceipt[] Validate( string unityIAPReceipt )
		{
			string issuedFor = StandInStore.IssuedFor( unityIAPReceipt );
			if( issuedFor == null )
			{
				throw new InvalidReceiptDataException( "Receipt was not issued by the store" );
			}
			if( issuedFor != appBundleId )
			{
				throw new InvalidBundleIdException( "Receipt is for " + issuedFor + ", not " + appBundleId );
			}

			JObject payload = JObject.Parse( (string)JObject.Parse( unityIAPReceipt )["Payload"] );
			return new IPurchaseReceipt[]
			{
				new GooglePlayReceipt( (string)payload["productId"], (string)payload["orderId"], (string)payload["packageName"],
					(string)payload["purchaseToken"], new DateTime( 1970, 1, 1 ).AddMilliseconds( (long)payload["purchaseTime"] ) ),
			};
		}
	}
}
