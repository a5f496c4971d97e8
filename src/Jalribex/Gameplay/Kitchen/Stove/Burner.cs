/*
 * One stove burner slot holding at most one dish and the recipe step it belongs to. AddDish
 * reparents the dish with an animated move, while RestoreDish snaps it into place; both align the
 * pan visuals to panOrientation. RemoveDish animates the dish away and frees the burner as that
 * tween starts. TurnOn, TurnOnInstantly and TurnOff show or hide the flames by scaling them along
 * Y.
 */
using DG.Tweening;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Kitchen.Stove
{
	public class Burner : EquipmentSlot
	{
		[SerializeField]
		private Transform panOrientation;
		[SerializeField]
		private GameObject burnerFlames;

		private RecipeStep recipeStep;
		private GameObject dishObject;

		public RecipeStep RecipeStep {
			get {
				return recipeStep;
			}
		}

		public GameObject DishObject {
			get {
				return dishObject;
			}
		}

		/// <summary>
		/// A burner is free exactly when it holds no dish. RemoveDish clears the dish when its
		/// tween starts, not when it ends.
		/// </summary>
		public bool IsAvailable {
			get {
				return dishObject == null;
			}
		}


		public void AddDish(RecipeStep recipeStep, GameObject dishObject)
		{
			this.dishObject = dishObject;
			this.recipeStep = recipeStep;

			MoveDish();
			UpdatePanOrientation(dishObject);
		}

		public void RestoreDish(RecipeStep recipeStep, GameObject dishObject)
		{
			this.dishObject = dishObject;
			this.recipeStep = recipeStep;

			// Passing worldPositionStays false and then calling ResetLocal places the dish on the
			// burner with no move animation, as needed when restoring saved state.
			dishObject.transform.SetParent(transform, false);
			dishObject.transform.ResetLocal();

			UpdatePanOrientation(dishObject);
		}

		private void UpdatePanOrientation(GameObject dishObject)
		{
			// The dish must carry a PanCompositionController, whose visuals receive
			// panOrientation's world rotation.
			PanCompositionController panContentManager = dishObject.GetComponent<PanCompositionController>();
			panContentManager.PanVisuals.SetOrientation(panOrientation.rotation);
		}

		private void MoveDish()
		{
			AudioController.Play("game_put_object_in_object");
			// SetParent keeps the world position, so the dish then tweens from where it was to the
			// burner's origin over half a second.
			dishObject.transform.SetParent(transform);

			dishObject.transform.DOLocalMove(Vector3.zero, .5f).SetEase(Ease.InOutCubic);
		}

		public Tween RemoveDish(Transform targetTransform)
		{
			AudioController.Play("game_put_object_in_object");
			// The target is a point 10 world units along Vector3.back from the burner, reached
			// over one second.
			return dishObject.transform.DOMove(transform.position + Vector3.back * 10, 1).SetEase(Ease.InOutCubic)
					.OnStart(
						delegate
						{
							// The tween is already bound to the dish's transform, so clearing the
							// field here does not stop the move.
							dishObject.transform.SetParent(targetTransform);
							dishObject = null;
						}
					);
		}

		public void TurnOn()
		{
			// The flames start flattened to zero height and grow to full height in half a second.
			// TurnOnInstantly skips this growth.
			burnerFlames.transform.localScale = new Vector3(1, 0, 1);
			burnerFlames.SetActive(true);

			burnerFlames.transform.DOScaleY(1, 0.5f);
			AudioController.Play("game_gas_on");
		}

		public void TurnOnInstantly()
		{
			burnerFlames.transform.localScale = Vector3.one;
			burnerFlames.SetActive(true);
		}

		public void TurnOff()
		{
			// The flame object is deactivated only after the shrink completes.
			burnerFlames.transform.DOScaleY(0, 0.5f).OnComplete(() =>
			{
				burnerFlames.SetActive(false);
			});
		}
	}
}
