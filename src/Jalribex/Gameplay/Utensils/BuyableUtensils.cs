using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Utensils
{
	/// <summary>
	/// Asset listing the utensils the player buys in the shop.
	/// </summary>
	[CreateAssetMenu(menuName = "Database/BuyableUtensils")]
	public class BuyableUtensils : Enum<BuyableUtensil>
	{
	}
}
