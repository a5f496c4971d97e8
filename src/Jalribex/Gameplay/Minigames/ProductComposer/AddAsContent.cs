/*
 * On step activation, hands its own GameObject to the composition controller to be added to the
 * contents.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	[DisallowMultipleComponent]
	public class	AddAsContent	: MonoBehaviour, IOnStepActivated
	{
		public	void OnStepActivated(ProductCompositionController controller)
		{
			controller.AddGameObjectToContents(gameObject);
		}
	}
}
