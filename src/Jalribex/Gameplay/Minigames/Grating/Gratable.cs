using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Grating
{
	/// <summary>
	/// On a product's visual: the strokes over the grater it takes to grate it all.
	/// </summary>
	public class Gratable : MonoBehaviour, IHasActions
	{
		[SerializeField]
		private int strokeCount = 4;

		public int ActionCount { get { return strokeCount; } }
	}
}
