/*
 * Runs the seventh tutorial step each time the baking minigame is shown, after the window and
 * minigame services are ready. It resets the table visuals to the tutorial theme and plays Sara's
 * pre- and post-baking dialogs around the recipe results window. It then moves to the table, lets
 * the table button be clicked, and guides the player through table customization: pointing at the
 * floral glasses until one is selected, at the equip button until an item is equipped, and at the
 * bonus block during a dialog. The selected and equiped flags are set by event handlers and polled
 * by PlayEnumerator.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Framework;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Dialog;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.TableVisuals;
using Pelsara.Jalribex.TableVisuals.Themes;
using Pelsara.Jalribex.Tutorial.Highlight;
using Pelsara.Jalribex.UI.Environment;
using Pelsara.Jalribex.UI.Phone;
using Pelsara.Jalribex.UI.TableCustomization;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.UI.Windows;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    /// <summary>
    /// RegisterHooks defers all subscriptions until these services are available.
    /// </summary>
    [DependsOn(
        typeof(IWindowService),
        typeof(MinigameService))]
    public class Step7Tutorial : Tutorial
    {
        [SerializeField]
        private SaraDialog saraPreBaking;

        [SerializeField]
        private SaraDialog saraPostBaking;

        [SerializeField]
        private SaraDialog showTableDialog;

        [SerializeField]
        private SaraDialog showBonusDialog;

        [SerializeField]
        private SaraDialog equipedDialog;

        [SerializeField]
        private GameObject bonusBlock;

        [SerializeField]
        private GameObject equipButton;

        [SerializeField]
        private TableItemGUIs tableItemsGUI;

        /// <summary>
        /// Used for the tablet header, the customization window and the back button setting.
        /// </summary>
        private ServiceReference<IWindowService>
            windowService;

        private ServiceReference<RecipeService>
            recipeService;

        /// <summary>
        /// Set by OnEquip and polled before the bonus block is shown.
        /// </summary>
        private bool equiped;

        /// <summary>
        /// Set by OnSelect only for items allowed in the tutorial, and polled before the equip
        /// button is highlighted.
        /// </summary>
        private bool selected;

        // ID
        // -------------------------------------------------------------------------------------------------------------
        public override TutorialID ID =>
            TutorialID.Step7;

        // METHODS
        //──────────────────────────────────────────────────────────────────────────────────────────────────────────────
        protected override void RegisterHooks()
        {
            // Hooks are attached in OnDependenciesReady, not here, because they need the minigame
            // controller and windows.
            this.WaitForDependencies(OnDependenciesReady);
        }

        private void OnDependenciesReady()
        {
            // The window argument is ignored; any show of the baking minigame calls Play.
            MinigameID.Baking.MinigameController.OnShowEvent +=
                window =>
                {
                    Play();
                };

            Events.TableItems.OnEquip +=
                OnEquip;

            Events.TableItems.OnSelect +=
                OnSelect;
        }

        protected override IEnumerator PlayEnumerator()
        {
            TableVisualsController
                tableVisualsController =
                TableVisualsController.Instance;

            TableVisualsData visualsData =
                new TableVisualsData(TableTheme.Tutorial);

            // The tutorial theme is stored on the local player first, and then Reset(true)
            // rebuilds the table visuals.
            LocalPlayer.Instance.SetTableVisualsData(visualsData);
            tableVisualsController.Reset(true);

            // With no running recipe, all baking waits are skipped and the step goes straight to
            // the post-baking dialog.
            if (recipeService.Reference
                .HasRunningRecipes)
            {
                // The pre-baking dialog plays only if baking has not begun, either with no step or
                // with one still Ready, and only after the baking window hides.
                if (MinigameID.Baking.MinigameController.RecipeStep == null ||
                    MinigameID.Baking.MinigameController.RecipeStep.State ==
                    RecipeStepState.Ready)
                {
                    yield return
                        MinigameID.Baking.GetWindow()
                            .WaitForHidden();

                    yield return
                        saraPreBaking.PlayDialogEnumerator(
                            OnShowText);
                }

                NavigationWindow.Instance.Open();
                NavigationWindow.Instance.FreeCamera();

                // When a baking step exists, the tracker records both the results window appearing
                // and it closing.
                if (MinigameID.Baking.MinigameController.RecipeStep != null)
                {
                    yield return
                        WindowID.Main.RecipeResults.GetWindow()
                            .WaitForShown();

                    tutorialEventTracker.Track();

                    yield return
                        WindowID.Main.RecipeResults.GetWindow()
                            .WaitForHidden();

                    tutorialEventTracker.Track();
                }
            }

            NavigationWindow.Instance.Open();
            NavigationWindow.Instance.FreeCamera();

            yield return
                saraPostBaking.PlayDialogEnumerator(
                    OnShowText);

            yield return NavigationWindow.Instance
                .MoveToManualCameraPosition(
                    CameraID.
                        SectionOverviewIDs.Table.CameraPosition)
                .WaitForCompletionEnumerator();

            yield return
                showTableDialog.PlayDialogEnumerator(
                    OnShowText);

            // The tutorial flags on the glasses are set before the table button becomes clickable.
            PrepareTutorialItems();

            PhoneGUI.Instance.Show(false);
            PhoneGUI.Instance.Hide(false);
            // Phone auto slide and floating notifications are turned off for the rest of this
            // step.
            PhoneGUI.Instance.SetAutoSlideOpen(false);
            PhoneGUI.Instance.ShowFloatingNotifications(false);

            // Highlights the table button and allows it to be clicked in the tutorial until the
            // customization window is shown.
            EnvironmentButtonID.Table.Button
                .SetHighlighting(true);
            (EnvironmentButtonID.Table.Button
                as TableEnvironmentButton)
                .SetAllowClickInTutorial(true);

            yield return
                WindowID.Main.TableCustomization.GetWindow()
                    .WaitForShown();

            tutorialEventTracker.Track();

            EnvironmentButtonID.Table.Button
                .SetHighlighting(false);
            (EnvironmentButtonID.Table.Button
                as TableEnvironmentButton)
                .SetAllowClickInTutorial(false);

            TabletHeaderWindow header =
                windowService.Reference
                    .GetWindow<TabletHeaderWindow>();

            // The back button and the header close buttons stay disabled from here until an item
            // is equipped.
            windowService.Reference
                .SetAllowBackButton(false);
            header.SetCloseButtons(false);

            // Polls until the customization GUI has created an entry for the floral glasses.
            while (!tableItemsGUI.Items.ContainsKey(
                TableItem.Glasses.Floral))
                yield
                    return null;

            TableItemGUI
                selectableItem =
                tableItemsGUI.GetTableItemGUIOfType(
                    TableItem.Glasses.Floral);

            // DOComplete jumps any running tweens on the item's transform to their end values, so
            // the pointer is placed at the item's final position.
            selectableItem.transform.DOComplete();

            HighlightSystem.Instance
                .PointAt(
                    (RectTransform)selectableItem.transform,
                    PointDirection.Up,
                    PointRectAnchor.Outside,
                    20);

            // Only a select event for an item available in the tutorial ends this wait; with the
            // flags set above, that is the floral glasses among the four glasses.
            while (!selected)
                yield
                    return null;

            HighlightSystem.Instance
                .Highlight((RectTransform)equipButton.transform, 0);

            HighlightSystem.Instance
                .PointAt(
                    (RectTransform)equipButton.transform,
                    PointDirection.Down,
                    PointRectAnchor.Outside,
                    20);

            // Any equip event ends this wait, since OnEquip does not check which item was
            // equipped.
            while (!equiped)
                yield
                    return null;

            windowService.Reference
                .SetAllowBackButton(true);
            header.SetCloseButtons(true);

            HighlightSystem.Instance
                .Highlight((RectTransform)bonusBlock.transform, 0);

            HighlightSystem.Instance
                .PointAt(
                    (RectTransform)bonusBlock.transform,
                    PointDirection.Right,
                    PointRectAnchor.Outside,
                    10);

            yield return
                showBonusDialog.PlayDialogEnumerator(
                    OnShowText);

            HighlightSystem.Instance.Hide();

            // Closes the customization window with false and waits until it is hidden before the
            // last dialog.
            yield return
                WindowID.Main.TableCustomization.GetWindow()
                    .Close(false).WaitForHidden();

            yield return
                equipedDialog.PlayDialogEnumerator(
                    OnShowText);

            NavigationWindow.Instance.Open();
            NavigationWindow.Instance.FreeCamera();
        }

        /// <summary>
        /// Shows four glasses in the tutorial but leaves only the floral ones available, which
        /// limits what OnSelect accepts.
        /// </summary>
        private void PrepareTutorialItems()
        {
            TableItem.Glasses.Basic
                .ShownInTutorial = true;

            TableItem.Glasses.Scandinavian
                .ShownInTutorial = true;

            TableItem.Glasses.Floral
                .ShownInTutorial = true;

            TableItem.Glasses.Pastel
                .ShownInTutorial = true;

            TableItem.Glasses.Basic
                .AvailableInTutorial = false;

            TableItem.Glasses.Scandinavian
                .AvailableInTutorial = false;

            TableItem.Glasses.Floral
                .AvailableInTutorial = true;

            TableItem.Glasses.Pastel
                .AvailableInTutorial = false;
        }

        /// <summary>
        /// The name is ignored; the bonus display on the customization window is refreshed before
        /// the flag is set.
        /// </summary>
        private void OnEquip(string name)
        {
            TableCustomizationWindow
                window =
                windowService.Reference
                    .GetWindow<TableCustomizationWindow>();

            window.UpdateBonus();

            equiped = true;
        }

        private void OnSelect(TableItem item)
        {
            // Selecting an item not available in the tutorial leaves the flag unchanged, so the
            // wait continues.
            if (item.AvailableInTutorial)
                selected = true;
        }
    }
}
