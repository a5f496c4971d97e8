/*
 * Empty abstract MonoBehaviour base, and BoilingStoveDish derives from it.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Kitchen.Stove
{
	public abstract class StoveDish : MonoBehaviour
	{
	}
}
