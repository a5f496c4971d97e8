/*
 * A stove dish that exposes a camera position and spawns products at its own transform, firing the
 * AddIngredient trigger on each spawned object.
 */
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Products;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Kitchen.Stove
{
	public class BoilingStoveDish : StoveDish
	{
		[SerializeField]
		private CameraPositionComponentBase cameraPosition;

		private const string ADDPRODUCTTRIGGER = "AddIngredient";

		public CameraPositionComponentBase CameraPosition {
			get {
				return cameraPosition;
			}
		}

		/// <summary>
		/// The object spawned from the product is expected to carry an Animator with an
		/// AddIngredient trigger.
		/// </summary>
		public void AddProduct(Product product)
		{
			GameObject droppedIngredient = product.SpawnAt(transform);

			droppedIngredient.GetComponent<Animator>().SetTrigger(ADDPRODUCTTRIGGER);
		}
	}
}
