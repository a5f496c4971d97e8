/*
 * Drives a horizontal bar of target-ingredient slots for a sorting minigame. Show spawns a fixed
 * number of slot widgets from a pool, lays them out right to left and slides the bar background
 * open. NewTargets then fills the slots in a coroutine while input is blocked, and reveals an
 * extra indicator when products are left over. IngredientFound matches a product against the used
 * slots, pushes the match onto a stack and calls UpdateTargets. UpdateTargets either refills that
 * slot with the next queued product or removes it and slides the bar and the remaining slots to
 * close the gap.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting
{
	public class MultipleTargetIngredientGUI : MonoBehaviour, IOnWindowHide 
	{
		#region Inspector variables

		[SerializeField]
		private TargetIngredientGUI ingredientPrefab;

		[SerializeField]
		private RectTransform moreIngredientsImage;

		[SerializeField]
		private RectTransform barPunxes;

		[SerializeField]
		private RectTransform ingredientsBarBackground;

		#endregion

		#region Properties

		private List<TargetIngredientGUI> ingredientsGUI = new List<TargetIngredientGUI>();
		private Stack<TargetIngredientGUI> lastIngredients = new Stack<TargetIngredientGUI>();
		private Routine animationRoutine;
		private List<Product> targetIngredients;
		private float startOffset;
		private float itemWidth;
		private Vector3 barInitialPosition;
		private bool gameBlocked;
		private int MaxIngredients = 7;
		private readonly float barOffset = 100f;
		private readonly float initialSpacing = 60f;
		private readonly float itemSpacing = 15f;

		#endregion

		#region Core Methods

		void Awake()
		{
			moreIngredientsImage.localScale = Vector3.zero;
			startOffset = moreIngredientsImage.sizeDelta.x + initialSpacing;
			// Step between neighbouring slot positions; for example, a slot 80 wide gives 95.
			itemWidth = ingredientPrefab.RectTransform.sizeDelta.x + itemSpacing;
			// Captured once so that Show and Hide can return the bar to its resting place.
			barInitialPosition = ingredientsBarBackground.anchoredPosition;
		}

		/// <summary>
		/// Returns every slot to the pool; the queued products and the found-slot stack are left as
		/// they are.
		/// </summary>
		public void Reset() 
		{
			for (int i = 0; i < ingredientsGUI.Count; i++) 
				SimplePool.Despawn<TargetIngredientGUI>(ingredientsGUI [i]);
			
			ingredientsGUI.Clear();
		}

		public void UpdateTargets()
		{
			// Expects IngredientFound to have pushed a slot first; Pop on an empty stack throws.
			var finishedIngredient = lastIngredients.Pop();
			// Stops any running fill or refill animation before this slot is given new work.
			if (animationRoutine != null)
			{
				animationRoutine.Stop();
				animationRoutine = null;
			}

			//If there are more new ingredients to target
			if (targetIngredients.Count > 0)
			{
				//Assign the new target
				var newIngredient = targetIngredients[0];
				// Refills take products from the front of the list, while the initial fill
				// consumed them from the end.
				targetIngredients.Remove(newIngredient);
				
				// The refill starts only when the found animation finishes, and its routine is
				// stored so that a later call can stop it.
				finishedIngredient.IngredientFound().OnFinishedEvent += () => animationRoutine = finishedIngredient.NewTarget(newIngredient);
			}
			else
			{
				//Remove the target
				ingredientsGUI.Remove(finishedIngredient);

				float offset = 0f;
				if (moreIngredientsImage.gameObject.activeSelf)
				{
					// The indicator disappears too, so its width is added to the bar's shift.
					offset = moreIngredientsImage.sizeDelta.x;

					//Hide the text image
					moreIngredientsImage.DoScaleOutTween(0, false, false)
						.OnComplete(() => moreIngredientsImage.gameObject.SetActive(false));
				}

				finishedIngredient.IngredientFound();
				finishedIngredient.Hide().OnComplete(() => 
				{
					//Move the bar to close the gap
					float time = UiKitConfiguration.Instance.ScaleOutTime + 0.1f;
					ingredientsBarBackground.DOLocalMoveX(ingredientsBarBackground.localPosition.x + itemWidth + offset, time);
					
					//Move the remaining ingredients into their new slots
					for (int i = 0; i < ingredientsGUI.Count; i++) {
						// The old position is read before the slot snaps to its new anchored
						// place. For example, index 2 with itemWidth 95 and spacing 15 gives -205.
						// From then tweens the slot from the old x to the new slot.
						float newX = ingredientsGUI[i].transform.localPosition.x;
						ingredientsGUI[i].RectTransform.anchoredPosition = new Vector2(-(itemSpacing + (itemWidth * i)), ingredientsGUI[i].RectTransform.anchoredPosition.y);
						ingredientsGUI[i].transform.DOLocalMoveX(newX, time).From();
					}

					SimplePool.Despawn<TargetIngredientGUI>(finishedIngredient);
				});
			}
		}

		public Routine NewTargets(Product[] targetIngredients)
		{
			this.targetIngredients = targetIngredients.ToList();
			
			if (animationRoutine != null)
			{
				animationRoutine.Stop();
				animationRoutine = null;
			}

			animationRoutine = Routine.Start(NewTargetIngredientsEnumerator(), this);
			return animationRoutine;
		}

		private IEnumerator NewTargetIngredientsEnumerator()
		{
			gameBlocked = true;
			// Slot i gets the product at targetIndex - i, which is always the list's current last
			// element. With 9 products, slot 0 gets index 8 and slot 1 gets index 7, leaving 2
			// queued. There must be at least as many products as slots.
			int targetIndex = targetIngredients.Count - 1;
			for (int i = 0; i < ingredientsGUI.Count; i++)
			{
				if (i < MaxIngredients)
					ingredientsGUI[i].Use();

				ingredientsGUI[i].NewTarget(targetIngredients[targetIndex - i]);
				targetIngredients.RemoveAt(targetIndex - i);

				yield return new WaitForSeconds(0.1f);
			}

			// Leftover products mean refills will follow, so the bar grows by the indicator's
			// width plus spacing.
			if (targetIngredients.Count > 0)
			{
				moreIngredientsImage.gameObject.SetActive(true);
				moreIngredientsImage.DoScaleInTween (0, false, false);
				ingredientsBarBackground.DOAnchorPosX(ingredientsBarBackground.anchoredPosition.x - moreIngredientsImage.sizeDelta.x - itemSpacing, UiKitConfiguration.Instance.ScaleInTime);
			}
			else
			{
				moreIngredientsImage.gameObject.SetActive(false);
			}

			// Input stays blocked for half a second after the last slot is filled.
			yield return new WaitForSeconds(0.5f);
			gameBlocked = false;
		}

		public bool IngredientFound(Product product)
		{
			//If the game is not blocked
			if (!gameBlocked)
			{
				for (int i = 0; i < ingredientsGUI.Count; i++)
				{
					//If the ingredient if being used and if it's the right ingredient
					if (ingredientsGUI[i].IsUsed && ingredientsGUI[i].Product == product)
					{
						var finishedIngredient = ingredientsGUI[i];
						lastIngredients.Push(finishedIngredient);

						UpdateTargets();

						//The ingredient was found and it is in the target ingredients
						return true;
					}
				}
			}

			return false;
		}

		public void Show(bool animated = true)
		{
			//Initialize visibility
			ingredientsBarBackground.anchoredPosition = barInitialPosition;
			// The duration grows by 0.1 s per slot, so 7 slots give 0.8 s.
			ingredientsBarBackground.DOAnchorPosX(barInitialPosition.x - (MaxIngredients * itemWidth) - (barPunxes.sizeDelta.x), 0.1f * MaxIngredients + 0.1f);

			// The first slot sits one spacing left of the origin, and each later slot sits
			// itemWidth further left.
			float offset = -itemSpacing;

			Transform currentParent = this.transform;

			// Create the prefabs
			for (int i = 0; i < MaxIngredients; i++)
			{
				TargetIngredientGUI productGUI = SimplePool.Spawn(ingredientPrefab);

				RectTransform productGUIRect = productGUI.RectTransform;
				productGUIRect.SetParent(currentParent);
				productGUIRect.localPosition = Vector3.zero;
				
				productGUIRect.localScale = Vector3.zero;
				productGUI.Hide(false);
				productGUI.Reset();

				productGUIRect.anchoredPosition = new Vector2(offset, moreIngredientsImage.anchoredPosition.y);

				//Store the products
				ingredientsGUI.Add(productGUI);

				//Calculate the offset
				offset -= itemWidth;
			}

			moreIngredientsImage.localScale = Vector3.zero;
			// Places the indicator in the position just past the last slot.
			moreIngredientsImage.anchoredPosition = new Vector2(offset, moreIngredientsImage.anchoredPosition.y);

			// Display the products with a delay
			for (int i = 0; i < ingredientsGUI.Count; i++)
			{
				ingredientsGUI[i].Show(true, i * 0.1f);
			}
		}

		public void Hide(bool animated = true)
		{
			var hideTextTween = moreIngredientsImage.DoScaleOutTween (0, false, false);

			float delayDeltaTime = 0;

			// Hides from the last slot back to the first, 0.1 s apart.
			for (int i = ingredientsGUI.Count - 1; i >= 0; i--)
			{
				var ingredient = ingredientsGUI[i];
				ingredient.Hide(animated: animated, delay: delayDeltaTime * 0.1f);
				delayDeltaTime++;
			}

			var barTween = ingredientsBarBackground.DOAnchorPosX(barInitialPosition.x, 0.1f * MaxIngredients + 0.1f).SetDelay(0.5f);;

			if (!animated)
			{
				// Completing the tweens jumps them straight to their end state when no animation
				// is wanted.
				hideTextTween.Complete ();
				barTween.Complete();
			}
		}

		#endregion

		#region IOnWindowHide implementation

		public void OnWindowHide()
		{
			Reset();
		}

		#endregion
	}
}
