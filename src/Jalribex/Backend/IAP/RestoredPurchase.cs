/*
 * Holds one purchase found during a restore, with its product ID, transaction ID and purchase
 * date, all stored as strings and set only by the constructor.
 */
using Pelsara.Jalribex.Backend.Daltavik;
using UnityEngine.Purchasing;

namespace Pelsara.Jalribex.Backend.IAP
{
    public class RestoredPurchase
    {
        private string productID;
        private string purchaseDate;
        private string transactionID;

        /// <summary>
        /// The purchase date is the text UnityIAPService derives from the receipt, which can be a
        /// marker string rather than a date.
        /// </summary>
        public RestoredPurchase(string productID, string transactionID, string purchaseDate)
        {
            this.productID = productID;
            this.purchaseDate = purchaseDate;
            this.transactionID = transactionID;
        }

        public string ProductID
        {
            get { return productID; }
        }

        public string PurchaseDate
        {
            get { return purchaseDate; }
        }

        public string TransactionID
        {
            get { return transactionID; }
        }
    }
}
