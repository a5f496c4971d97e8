/*
 * Whether a price is paid in game currency or as an in-app purchase.
 */
namespace Pelsara.Jalribex.Backend.Daltavik
{
	public enum PriceType
	{
		Currency,
		InAppPurchase
	}
}
