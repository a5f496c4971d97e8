/*
 * Editor-creatable asset type, made from the Database/MinigameIDs menu, built on Enum<MinigameID>.
 */
using UnityEngine;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	[CreateAssetMenu(menuName = "Database/MinigameIDs")]
	public class MinigameIDs : Enum<MinigameID> { }
}
