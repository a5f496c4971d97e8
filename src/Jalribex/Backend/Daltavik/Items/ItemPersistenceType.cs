/*
 * Item lifetimes: Permanent, Consumable or Instant; Permanent is the zero default.
 */
namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public enum ItemPersistenceType
	{
		Permanent,
		Consumable,
		Instant
	}
}
