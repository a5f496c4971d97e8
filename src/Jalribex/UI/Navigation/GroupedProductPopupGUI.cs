/*
 * Opens a popup that lists a group of recipe steps as a grid of product icons near an environment
 * button. Show builds the grid, records the current camera position and moves the camera to the
 * button's view; Appear then animates the popup in once the camera arrives. Close plays this in
 * reverse: the popup animates out, the camera optionally returns, and OnClosed tears down the grid
 * and runs the caller's callback. Back presses, the back button and a change of the focused recipe
 * all close the popup. Picking a product closes it without moving the camera, then starts that
 * step's minigame.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Pooling;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Phone;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.UI.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Navigation
{
    public class GroupedProductPopupGUI : MonoBehaviour, IOnWindowInitialized, IOnWindowBackPressed
    {
        [SerializeField] private RectTransform rowTemplate;
        [SerializeField] private ProductStatusIconGUI iconTemplate;
        [SerializeField] private Button backButton;
        /// <summary>
        /// Follows the environment button while the popup is open, and stays hidden until the
        /// camera move completes.
        /// </summary>
        [SerializeField] private EnvironmentButtonGUI popupGUI;

        [SerializeField] private NavigationWindow navigationWindow;

        private readonly ServiceReference<RecipeService> recipeService = new ServiceReference<RecipeService>();
        private readonly ServiceReference<CameraController> cameraController = new ServiceReference<CameraController>();

        private readonly ServiceReference<IWindowService> windowService =
            new ServiceReference<IWindowService>();

        /// <summary>
        /// Holds where the camera was before Show, so Close can return it there.
        /// </summary>
        private ICameraPosition oldCameraPosition;

        private CanvasGroup canvasGroup;

        private System.Action onCloseCallback;

        private List<ProductStatusIconGUI> icons = new List<ProductStatusIconGUI>();
        private List<RectTransform> rows = new List<RectTransform>();

        public void Show(RecipeStep[] recipeSteps, EnvironmentButtonID environmentButtonId, System.Action onCloseCallback)
        {
            this.onCloseCallback = onCloseCallback;

            Populate(recipeSteps);
            gameObject.SetActive(true);
            popupGUI.Initialize(environmentButtonId);
            popupGUI.gameObject.SetActive(false);

            backButton.interactable = true;

            oldCameraPosition = cameraController.Reference.CurrentCameraPosition;
            // Appear runs as the callback when the camera reaches the button's position.
            navigationWindow.MoveToManualCameraPosition(environmentButtonId.Button.CameraPosition, Appear);

            if (canvasGroup == null)
            {
                canvasGroup = GetComponent<CanvasGroup>();
            }

            // Removed again in OnClosed, so each Show is paired with one unsubscribe once closing
            // finishes.
            Events.Recipes.Focussed.OnChanged += OnFocussedRecipeChanged;
        }

        private void Appear()
        {
            popupGUI.transform.localScale = Vector3.one;
            popupGUI.gameObject.SetActive(true);
            popupGUI.transform.DOAppear(0.5f, Ease.OutBack);

            // The canvas group is optional; without it, the interaction settings are left
            // unchanged.
            if (canvasGroup != null)
            {
                canvasGroup.interactable = true;
                canvasGroup.blocksRaycasts = true;
            }
        }

        private void Populate(RecipeStep[] recipeSteps)
        {
            Clear();

            int recipeStepCount = recipeSteps.Length;
            // The grid has floor(sqrt(n)) rows with ceil(n / rows) icons per row. For example, 5
            // steps give 2 rows of 3 and 2, and 10 steps give 3 rows of 4, 4 and 2.
            int rowCount = Mathf.FloorToInt(Mathf.Sqrt(recipeStepCount));
            int productCount = Mathf.CeilToInt((float)recipeStepCount / rowCount);

            icons.Capacity = recipeSteps.Length;
            rows.Capacity = rowCount;

            int index = 0;

            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                RectTransform row = rowTemplate.InstantiateAsSibling();
                row.gameObject.SetActive(true);
                rows.Add(row);

                for (int i = 0; i < productCount; i++)
                {
                    ProductStatusIconGUI iconGUI = iconTemplate.Spawn(row);
                    iconGUI.Initialize(recipeSteps[index], true, false, OnProductButtonClick);
                    iconGUI.gameObject.SetActive(true);

                    icons.Add(iconGUI);

                    index++;

                    // Both loops stop once every step has an icon, which leaves the last row
                    // short.
                    if (index >= recipeStepCount)
                    {
                        break;
                    }
                }

                if (index >= recipeStepCount)
                {
                    break;
                }
            }
        }

        public void OnWindowBackPressed()
        {
            OnBackButtonClick();
        }

        private void OnBackButtonClick()
        {
            // Close turns interactable off, so repeated back presses during the closing animation
            // are ignored.
            if (backButton.interactable)
            {
                Close();
            }
        }

        private void OnProductButtonClick(RecipeStep recipeStep)
        {
            // Skips the camera return, and starts the minigame only after OnClosed has run at the
            // end of the sequence.
            Close(false).OnComplete(() => { recipeStep.StartMinigame(); });
        }

        private Tween Close(bool moveCamera = true)
        {
            backButton.interactable = false;

            Sequence sequence = DOTween.Sequence();

            sequence.Append(popupGUI.transform.DODisappear(0.5f, Ease.InBack));

            if (moveCamera)
            {
                sequence.Append(cameraController.Reference.MoveToCameraPosition(oldCameraPosition, null));
            }

            // Teardown happens as the last step of the sequence, after the animations.
            sequence.AppendCallback(OnClosed);

            return sequence;
        }

        private void OnClosed()
        {
            Events.Recipes.Focussed.OnChanged -= OnFocussedRecipeChanged;

            Clear();
            gameObject.SetActive(false);

            if (onCloseCallback != null)
            {
                onCloseCallback();
            }

            navigationWindow.FreeCamera(false);
        }

        private void Clear()
        {
            for (int i = 0; i < icons.Count; i++)
            {
                // Icons go back to their pool, while rows, which were created by instantiation,
                // are destroyed.
                icons[i].Despawn();
            }

            icons.Clear();

            for (int i = 0; i < rows.Count; i++)
            {
                Destroy(rows[i].gameObject);
            }

            rows.Clear();
        }

        public void OnWindowInitialized(Window window)
        {
            // The templates are hidden so that only spawned copies appear in the grid.
            rowTemplate.gameObject.SetActive(false);
            iconTemplate.gameObject.SetActive(false);

            backButton.onClick.AddListener(OnBackButtonClick);
        }

        private void OnFocussedRecipeChanged(RecipeController arg1, RecipeController arg2)
        {
            Close();
        }
    }
}
