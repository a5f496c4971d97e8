/*
 * An empty MonoBehaviour marking a fridge tray, with no fields or behaviour.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Kitchen.Fridge
{
	public class FridgeTray : MonoBehaviour
	{

	}
}
