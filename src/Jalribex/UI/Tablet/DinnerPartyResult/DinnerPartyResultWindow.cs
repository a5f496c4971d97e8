/*
 * Tablet window that shows the result of the dinner party waiting to be displayed. On show it:
 * fetches that entry; adds the table decoration bonus to its score; creates a texture sized to the
 * raw image; resets the table; points the camera at the first presentation view; hides its
 * children; and prepares the feed. The texture is handed to the loading step. Once loading is
 * done, the children reappear and the table shows the session without centerpieces. The camera
 * then goes from the first to the second presentation view before the feed starts. Hiding resets
 * the table and shows the centerpieces again.
 */
namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
    using DG.Tweening;
    using Pelsara.Framework.Core.ServiceLocator;
    using Pelsara.Framework.ResourceAssets.Loading;
    using Pelsara.Framework.UserInterface;
    using Pelsara.Localizations;
    using Pelsara.Jalribex.Audio;
    using Pelsara.Jalribex.Camera;
    using Pelsara.Jalribex.Dialog;
    using Pelsara.Jalribex.Gameplay.DinnerParty;
    using Pelsara.Jalribex.Gameplay.Locations;
    using Pelsara.Jalribex.Gameplay.Locations.Camera;
    using Pelsara.Jalribex.PlayerData;
    using Pelsara.Jalribex.PlayerData.Blog;
    using Pelsara.Jalribex.TableVisuals;
    using Pelsara.Jalribex.UI.Blog.Entries.GUI;
    using Pelsara.Jalribex.UI.Loading;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class DinnerPartyResultWindow : TabletContentWindow, IOnWindowShow, IOnWindowHide, IOnWindowInitialized, IOnWindowGetLoadables, IOnWindowLoaded
    {
        [SerializeField]
        private SaraDialog demoOverDialog;
        [SerializeField]
        private RawImage dinnerPartyRawImage;
        [SerializeField]
        private SaraDialog afterDinnerPartyDialog;
        [SerializeField]
        DinnerPartyFeedController feedController;
        private TableVisualsController tableVisualsController;
        private DinnerPartyTexture dinnerPartyTexture;

        private ServiceReference<LocatorService> locatorService;
        private ServiceReference<DinnerPartyService> dinnerPartyService;
        private ServiceReference<CameraController> cameraController;
        private DinnerPartyBlogEntry blogEntry;

        protected override LocalizationKey WindowTitleLocalizationKey
        {
            get
            {
                return LocalizationKeys.TabletWindowDinnerPartyResult;
            }
        }

        /// <summary>
        /// Closes this window first, then shows the after-party dialog. The main window opens only
        /// when that dialog's callback runs.
        /// </summary>
        private void OnClickNext()
        {
            AudioController.Play("menu_general_button_next");
            this.windowService.Reference.Close(ID, false);
            this.afterDinnerPartyDialog.ShowDialog(delegate ()
            {
                WindowID.Main.Navigation.GetWindow().Open();
            });
        }

        public void OnWindowInitialized(Window window)
        {
            // Looked up once at initialization and used again by show, hide and load.
            this.tableVisualsController = LocationID.DinnerPartyLocationIDs.Visuals.Get<TableVisualsController>();

        }

        public void OnWindowShow()
        {
            this.blogEntry = LocalPlayer.Instance.GetDinnerPartyToBeDisplayed();

            // The bonus is taken from the items currently active on the table and added to the
            // score before the feed shows it.
            int tableBonus = TableVisualsController.Instance.GetActiveItemsBonus();
            blogEntry.DinnerPartySession.Score.AddTableDecorationBonus(tableBonus);
            // Takes its size from the raw image's rect. It is created here and then handed to the
            // loading step through OnGetLoadables.
            dinnerPartyTexture = new DinnerPartyTexture(this.blogEntry,
                                                        new Vector2(this.dinnerPartyRawImage.rectTransform.rect.width,
                                                                    this.dinnerPartyRawImage.rectTransform.rect.height));
            this.tableVisualsController.Reset(true);
            this.cameraController.Reference.SetRenderingEnabled(true);
            this.cameraController.Reference.MoveToCameraID(LocationID.CameraIDs.SectionCloseUpIDs.TablePresentation1);
            // Children stay hidden until OnWindowLoaded, so nothing appears before the loadables
            // finish.
            this.transform.SetAllChildrenActive(false);
            this.feedController.Setup(this.blogEntry);
            // The entry is flagged as displayed as soon as the window shows.
            this.blogEntry.SetDisplayed(true);

        }

        public void OnWindowHide()
        {
            this.tableVisualsController.Reset();
            this.tableVisualsController.ShowCategory(TableItemCategory.CenterPieces);
        }

        public void OnGetLoadables(IList<ILoadable> loadables)
        {
            // Depends on OnWindowShow having created the texture first.
            loadables.Add(dinnerPartyTexture);
        }

        public void OnWindowLoaded()
        {
            this.transform.SetAllChildrenActive(true);
            this.tableVisualsController.VisualizeDinnerPartySession(this.blogEntry);
            this.dinnerPartyRawImage.texture = this.dinnerPartyTexture.Texture;
            // The texture is assigned, but the image itself is left hidden.
            dinnerPartyRawImage.gameObject.SetActive(false);
            this.tableVisualsController.HideCategory(TableItemCategory.CenterPieces);
            this.cameraController.Reference.SetRenderingEnabled(true);
            // Jumps to the first view with zero duration, then moves to the second over 2.5
            // seconds. The feed starts only when that second move completes.
            this.cameraController.Reference.MoveToCameraID(LocationID.CameraIDs.SectionCloseUpIDs.TablePresentation1, 0, ()=>
            {
                this.cameraController.Reference.MoveToCameraID(LocationID.CameraIDs.SectionCloseUpIDs.TablePresentation2, 2.5f, ()=>
                {
                    this.feedController.StartFeed();
                });
            });
      
        }

        /// <summary>
        /// An empty override, so the back button does nothing on this window.
        /// </summary>
        protected override void BackButtonPressed()
        {
            return;
        }
    }
}
