/*
 * Currency kinds Soft and Hard, with None as the zero default.
 */
namespace Pelsara.Jalribex.Backend.Daltavik
{
	public enum CurrencyType
	{
		None,
		Soft,
		Hard
	}
}
