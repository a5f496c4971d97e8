using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Chopping
{
	/// <summary>
	/// On a product's visual: the chops of the knife it takes to chop it all.
	/// </summary>
	public class Choppable : MonoBehaviour, IHasActions
	{
		[SerializeField]
		private int chopCount = 4;

		public int ActionCount { get { return chopCount; } }
	}
}
