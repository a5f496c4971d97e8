using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Utensils
{
	/// <summary>
	/// Asset listing the utensils.
	/// </summary>
	[CreateAssetMenu(menuName = "Database/Utensils")]
	public class Utensils : Enum<Utensil>
	{
	}
}
