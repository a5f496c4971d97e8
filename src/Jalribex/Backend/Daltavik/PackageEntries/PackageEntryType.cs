/*
 * Tells whether a package entry holds currency or an item; Currency is zero.
 */
namespace Pelsara.Jalribex.Backend.Daltavik.PackageEntries
{
	public enum PackageEntryType
	{
		Currency,
		Item
	}
}
