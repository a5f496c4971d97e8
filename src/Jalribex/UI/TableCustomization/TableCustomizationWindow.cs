/*
 * Drives the tablet screen where the player previews, buys and equips table decorations, by
 * category or as promotion bundles. Initialization builds the promotion list, then the category
 * list ordered by the shop tabs, and applies per-item bonus values from the general settings. The
 * loader then receives every item prefab, and OnWindowLoaded opens a first category. Item and
 * promotion clicks preview through the shared TableVisualsController, record the selected item or
 * promotion, and decide whether the buy button shows a price or the use label. Purchases go
 * through the buy popup and apply the bought items in its callback, while hiding the window
 * validates, repopulates and saves the table.
 */
namespace Pelsara.Jalribex.UI.TableCustomization
{
    using System.Collections.Generic;
    using System.Linq;
    using DG.Tweening;

    using Pelsara.Localizations;
    using Pelsara.Jalribex.Backend.Daltavik;
    using Pelsara.Jalribex.Gameplay.Locations;
    using Pelsara.Jalribex.Gameplay.Locations.Camera;
    using Pelsara.Jalribex.General;
    using Pelsara.Jalribex.PlayerData;
    using Pelsara.Jalribex.TableVisuals;
    using Pelsara.Jalribex.Tutorial;
    using Pelsara.Jalribex.UI.Generic;
    using Pelsara.Jalribex.UI.Shop;
    using Pelsara.Jalribex.UI.Tablet;
    using Pelsara.Framework.Core.ServiceLocator;
    using Pelsara.Jalribex.Camera;
    using Pelsara.Jalribex.GameConfig;
    using Pelsara.Jalribex.UI.Loading;
    using SpilGames.Unity.Helpers.GameData;
    using Pelsara.Jalribex.Sheets;
    using Pelsara.Framework.Core;

    using UnityEngine;
    using UnityEngine.UI;
    using Pelsara.Framework.UserInterface;
    using Pelsara.Framework.ResourceAssets.Loading;
    using System;
    using SpilGames.Unity;

    public class TableCustomizationWindow : TabletContentWindow,
        IOnWindowInitialized, IOnWindowShow, IOnWindowHide, IOnWindowGetLoadables, IOnWindowLoaded
    {
        [SerializeField]
        private TableItemCategoriesGUI availableCategoriesGUI = default(TableItemCategoriesGUI);
        [SerializeField]
        private TableItemGUIs categoryOptionsGUI = default(TableItemGUIs);
        [SerializeField]
        private PromotionItemGUIs promotionsGUI = default(PromotionItemGUIs);
        [SerializeField]
        private CameraID tableFocusPoint = default(CameraID);
        [SerializeField]
        private CameraID tableFullView = default(CameraID);
        [SerializeField]
        private RectTransform sideBar = default(RectTransform);
        [SerializeField]
        private Button buyButton = default(Button);
        [SerializeField]
        private Button viewTableButton = default(Button);
        [SerializeField]
        private PriceGUI itemPrice = default(PriceGUI);
        [SerializeField]
        private GameObject useLabel = default(GameObject);
        [SerializeField]
        private GameObject noPromotionsLabel = default(GameObject);

        [SerializeField]
        private RectTransform bonusScore = default(RectTransform);
        [SerializeField]
        private RectTransform bonusEquiped = default(RectTransform);
        [SerializeField]
        private Text bonusScoreLabel = default(Text);
        [SerializeField]
        private Text bonusEquipedLabel = default(Text);

        /// <summary>
        /// Shared table model used for previewing, replacing, using and saving items; fetched once
        /// in OnWindowInitialized, so every other handler depends on that having run.
        /// </summary>
        private TableVisualsController tableVisualsController = default(TableVisualsController);
        /// <summary>
        /// The highlighted category button; SelectCategory compares against it to ignore a second
        /// click on the same category.
        /// </summary>
        private TableItemCategoryGUI selectedCategory = default(TableItemCategoryGUI);
        /// <summary>
        /// The item whose buy or use state is on screen; it is null after a category switch until
        /// an item is clicked or the table already holds one for that category.
        /// </summary>
        private TableItem selectedItem = default(TableItem);
        /// <summary>
        /// Set only by a promotion click and cleared when a normal category is shown; OnClickBuy
        /// checks it first, so a promotion purchase takes priority over the selected item.
        /// </summary>
        private PromotionItem selectedPromotion = default(PromotionItem);

        private bool fullview = false;
        /// <summary>
        /// Camera target of the last shown category or promotion, restored when full view is left.
        /// </summary>
        private CameraID lastPosition = default(CameraID);
        private RectTransform headerRect = default(RectTransform);

        private List<TableItemCategory> categories;
        /// <summary>
        /// While false, category clicks are ignored; ShowCategories clears it before the tutorial
        /// step is played, so the player stays in Glasses.
        /// </summary>
        private bool categoryButtonsEnabled = true;
        /// <summary>
        /// Raised when the promotions category is opened, so the next normal category validates the
        /// table before listing items.
        /// </summary>
        private bool validateItems = false;
        private List<PromotionItem> activePromotions = new List<PromotionItem>();
        /// <summary>
        /// Bonus settings keyed by item name, filled by ParseBonuses and copied onto matching
        /// TableItems.
        /// </summary>
        private Dictionary<string, ItemBonus> itemBonuses = new Dictionary<string, ItemBonus>();

        private ServiceReference<LocatorService> locatorService = new ServiceReference<LocatorService>();
        private ServiceReference<SpilService> spilService = new ServiceReference<SpilService>();
        private ServiceReference<CameraController> cameraControllerService = new ServiceReference<CameraController>();
        private ServiceReference<GameConfigService> gameConfigService = new ServiceReference<GameConfigService>();

        protected override LocalizationKey WindowTitleLocalizationKey
        {
            get { return LocalizationKeys.TabletWindowCustomization; }
        }

        /// <summary>
        /// Leaves the table in a consistent, persisted state: the category highlight is dropped,
        /// the buttons are unlocked, and any previewed items are validated, repopulated and saved
        /// before the camera returns to the table focus point.
        /// </summary>
        public void OnWindowHide()
        {
            if (this.selectedCategory)
            {
                this.selectedCategory.Select(false);
                this.selectedCategory = null;
            }

            this.categoryButtonsEnabled = true;
            this.tableVisualsController.ValidateItems();
            this.tableVisualsController.Populate(true);
            this.tableVisualsController.SaveItems();

            this.categoryOptionsGUI.Clear();
            this.headerRect.anchoredPosition = Vector2.zero;
            this.cameraControllerService.Reference.MoveToCameraID(this.tableFocusPoint);
        }

        public void OnWindowInitialized(Framework.UserInterface.Window window)
        {
            // Every later step uses this controller, so it is fetched before anything else.
            this.tableVisualsController = LocationID.DinnerPartyLocationIDs.Visuals.Get<TableVisualsController>();

            this.availableCategoriesGUI.Clear();
            this.categoryOptionsGUI.Clear();
            this.categoryOptionsGUI.gameObject.SetActive(false);

            this.buyButton.onClick.AddListener(this.OnClickBuy);
            this.viewTableButton.onClick.AddListener(this.OnClickViewTable);

            this.headerRect = this.HeaderWindow.GetComponent<RectTransform>();

            // Order matters here: SortCategroies reads activePromotions.Count to choose the
            // preferred category, so CreatePromotions must run before it.
            this.ParseBonuses();
            this.CreatePromotions();
            this.SortCategroies();

            foreach (TableItemCategory category in this.categories)
            {
                // First cannot fail here, because SortCategroies kept only categories whose name
                // matches a shop tab.
                Tab tab = SpilGames.Unity.Spil.GameData.Shop.Tabs.First(t => t.Name == category.Name);
                category.SortItems(tab.Entries);

                // Load item bonuses
                foreach (TableItem tbItem in category.SortedItems)
                {
                    ItemBonus itemBonus = default(ItemBonus);
                    // Items with no bonus entry keep their current Bonus and BonusSet values.
                    if (this.itemBonuses.TryGetValue(tbItem.Name, out itemBonus))
                    {
                        tbItem.Bonus = itemBonus.itemDiscount;
                        tbItem.BonusSet = itemBonus.setDiscount;
                    }
                }
            }


        }

        public void OnWindowShow()
        {
            // Without animation, so the bonus panels start off screen with no slide-out visible.
            HideBonus();
            fullview = false;
            this.categoryOptionsGUI.Clear();
            this.availableCategoriesGUI.Clear();
            this.availableCategoriesGUI.Populate(this.categories, this.OnClickOnCategory);
            this.tableVisualsController.ActivateTryMode();

            // Children stay hidden while loadables are fetched; OnWindowLoaded turns them back on
            // and opens the first category.
            this.transform.SetAllChildrenActive(false);
            this.tableVisualsController.Populate(true, true);
        }

        /// <summary>
        /// Re-lists the promotions after one was bought. GetActivePromotions drops entries that are
        /// no longer valid, and the empty label reads the count after that pruning.
        /// </summary>
        public void RefreshPromotions()
        {
            this.tableVisualsController.ValidateItems();
            this.tableVisualsController.Populate();
            this.buyButton.gameObject.SetActive(false);

            this.promotionsGUI.Clear();
            this.promotionsGUI.gameObject.SetActive(true);
            this.promotionsGUI.Populate(this.GetActivePromotions(), this.OnClickOnPromotionItem);
            // GetActivePromotions has already pruned the list in place, so this count matches what
            // was just shown.
            this.noPromotionsLabel.SetActive(this.activePromotions.Count == 0);
        }

        public void SetCategoryButtons(bool b)
        {
            this.categoryButtonsEnabled = b;
        }

        private void ShowCategories()
        {
            this.categoryOptionsGUI.Clear();
            this.availableCategoriesGUI.Populate(this.categories, this.OnClickOnCategory);
            this.categoryOptionsGUI.gameObject.SetActive(false);
            this.cameraControllerService.Reference.MoveToCameraID(this.tableFocusPoint);

            // With an empty category list, nothing is opened and no category is selected.
            if (this.categories.Count > 0)
            {                
                if (TutorialSystem.Instance.HasPlayedTutorial(TutorialID.Step11))
                {
                    // After the tutorial step, the preferred category opens. Its index was set in
                    // SortCategroies: 0 when any promotion was found, otherwise 1.
                    this.OnClickOnCategory(this.categories.Preferred());
                }
                else
                {
                    this.OnClickOnCategory(TableItemCategory.Glasses);
                    // Locked only after the Glasses click, since a locked state would make that
                    // click a no-op.
                    SetCategoryButtons(false);
                }
                
            }
        }

        private void OnClickOnCategory(TableItemCategory category)
        {
            if (this.SelectCategory(category))
            {
                if (!this.categoryButtonsEnabled)
                {
                    return;
                }

                this.ShowCategory(category);
            }
        }

        /// <summary>
        /// Switches the side panel between the promotion list and the item list of a category, then
        /// moves the camera to that category's table view.
        /// </summary>
        private void ShowCategory(TableItemCategory category)
        {
            this.HideBonus(true);
            this.selectedItem = null;
            this.buyButton.gameObject.SetActive(false);

            if (category.Equals(TableItemCategory.Promotions))
            {
                // Promotion previews may change the table, so the next normal category validates
                // first.
                this.validateItems = true;
                this.categoryOptionsGUI.gameObject.SetActive(false);

                this.promotionsGUI.Clear();
                this.promotionsGUI.gameObject.SetActive(true);
                this.promotionsGUI.Populate(this.GetActivePromotions(), this.OnClickOnPromotionItem);
                this.noPromotionsLabel.SetActive(this.activePromotions.Count == 0);
            }
            else
            {
                this.selectedPromotion = null;
                if (this.validateItems)
                {
                    // The flag stays set when ValidateItems returns false, so validation is
                    // retried on the next category switch.
                    if (this.tableVisualsController.ValidateItems())
                    {
                        this.tableVisualsController.Populate();
                        this.validateItems = false;
                    }
                }


                this.categoryOptionsGUI.Clear();
                this.categoryOptionsGUI.gameObject.SetActive(true);
                this.promotionsGUI.gameObject.SetActive(false);


                if (TutorialSystem.Instance.HasPlayedTutorial(TutorialID.Step11))
                {
                    this.categoryOptionsGUI.Populate(category.SortedItems, this.OnClickOnTableItem);
                }
                else
                {
                    // Before the tutorial step is played, only items flagged ShownInTutorial are
                    // listed.
                    this.categoryOptionsGUI.Populate(category.SortedItems.Where(ti => ti.ShownInTutorial == true).ToList(), this.OnClickOnTableItem);
                }

                TableItem item = null;
                // Pre-selects the item the table already uses in this category; its toggle is only
                // set if that item is listed, which may not happen under the tutorial filter.
                if (this.tableVisualsController.GetCurrentItemFromCategory(category, out item))
                {
                    this.selectedItem = item;
                    if (this.categoryOptionsGUI.Items.ContainsKey(item))
                    {
                        this.categoryOptionsGUI.Items[item].Toggle.isOn = true;
                    }
                }
            }

            this.lastPosition = category.TableCameraLocation;
            this.cameraControllerService.Reference.MoveToCameraID(this.lastPosition);
        }

        /// <summary>
        /// Returns false when the buttons are locked or the same category is clicked again. It
        /// returns true for a new category and also for one that has no button, in which case the
        /// current highlight is kept.
        /// </summary>
        private bool SelectCategory(TableItemCategory category)
        {
            if (!this.categoryButtonsEnabled)
            {
                return false;
            }

            TableItemCategoryGUI categoryGUI;
            if (this.availableCategoriesGUI.Items.TryGetValue(category, out categoryGUI))
            {
                if (this.selectedCategory != null)
                {
                    if (this.selectedCategory == categoryGUI)
                    {
                        return false;
                    }
                    else
                    {
                        this.selectedCategory.Select(false);
                    }
                }

                this.selectedCategory = categoryGUI;
                categoryGUI.Select(true);
            }

            return true;
        }

        /// <summary>
        /// Handles item clicks and is reused by buy, purchase, promotion and full-view code to
        /// refresh the buy button. A null item removes the item selected in the list from the
        /// table.
        /// </summary>
        private void OnClickOnTableItem(TableItem item)
        {
            if(item == null)
            {
                if (this.tableVisualsController.RemoveItem(this.categoryOptionsGUI.GetSelectedItem()))
                {
                    this.tableVisualsController.Populate(true, true);
                }
            }
            else
            {
                // If the item is clicked, we update it with the current in the table.
                if (this.selectedItem != item)
                {
                    // A different item is previewed on the table at once; clicking the current
                    // item again skips the replace and the sound.
                    if (this.tableVisualsController.ReplaceItem(item.Category, item))
                    {
                        this.tableVisualsController.Populate(true, true);
                    }

                    item.Category.ClickAudio.Play();
                }

                if (TutorialSystem.Instance.HasPlayedTutorial(TutorialID.Step11))
                {
                    // After the tutorial step, an unowned item with a purchasable package shows
                    // its price, unless it is rewarded.
                    if (item.ShopItem.SingleItemPackage != null && !item.ShopItem.IsOwned)
                    {
                        if (item.IsRewarded || (!TutorialSystem.Instance.HasPlayedTutorial(TutorialID.Step11) && !item.AvailableInTutorial))
                        {
                            this.buyButton.gameObject.SetActive(false);
                        }
                        else
                        {
                            this.buyButton.gameObject.SetActive(true);
                            this.useLabel.SetActive(false);
                            this.itemPrice.gameObject.SetActive(true);
                            this.itemPrice.SetPrice(item.ShopItem.SingleItemPackage.Price);
                        }
                    }
                    else
                    {
                        // If a new object is clicked, enable the buy or use button
                        TableItem check = this.tableVisualsController.GetActiveItemFromCategory(item.Category);
                        // The button acts as "use" and shows only when the item is not the one
                        // already active in its category.
                        this.buyButton.gameObject.SetActive(check != item);
                        this.useLabel.SetActive(true);
                        this.itemPrice.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Before the tutorial step, items not available in the tutorial get no button.
                    if (!item.AvailableInTutorial)
                    {
                        this.buyButton.gameObject.SetActive(false);
                    }
                    else
                    {
                        // If a new object is clicked, enable the buy or use button
                        TableItem check = this.tableVisualsController.GetActiveItemFromCategory(item.Category);
                        this.buyButton.gameObject.SetActive(check != item);
                        this.useLabel.SetActive(true);
                        this.itemPrice.gameObject.SetActive(false);
                    }
                }

                // The bonus panel and the OnSelect event are only updated when the selection
                // actually changes.
                if (this.selectedItem != item)
                {
                    this.selectedItem = item;
                    this.UpdateBonus();
                    Events.TableItems.OnSelect.Dispatch(this.selectedItem);
                }
                else
                {
                    this.selectedItem = item;
                }
            }
        }

        /// <summary>
        /// Builds the set text from how many items of the selected item's set are active. For
        /// example, with 2 of 3 active the text is "2/3". With 3 of 3 and BonusSet 10, it is the
        /// localized set label followed by "+10%". A negative BonusSet hides both panels.
        /// </summary>
        public void UpdateBonus()
        {
            int actives = this.tableVisualsController.GetActiveItemsBySet(this.selectedItem.Name);
            int total = this.tableVisualsController.GetTotalItemsBySet(this.selectedItem.Name);

            if (this.selectedItem.BonusSet < 0 )
            {
                this.HideBonus(true);
            }else
            {
                string setText;
                if (actives == total)
                {
                    setText = string.Format("{1} +{0}%", this.selectedItem.BonusSet, LocalizationKeys.TableDecorationsSet.Localized);
                }
                else
                {
                    setText = string.Format("{0}/{1}", actives, total);
                }

                this.ShowBonus(this.selectedItem, setText);
            }     
        }

        /// <summary>
        /// Slides each panel to x = 0 only when its value is positive. So with BonusSet 0 the set
        /// text is computed but not shown, and with Bonus 0 only the set panel can appear.
        /// </summary>
        private void ShowBonus(TableItem selectedItem, string equipedText)
        {
            this.HideBonus();
            if (selectedItem.Bonus > 0)
            {
                this.bonusScoreLabel.text = string.Format("+{0}% {1}", selectedItem.Bonus, LocalizationKeys.TabletBonusScore.Localized);
                this.bonusScore.DOAnchorPosX(0, .3f).SetEase(Ease.OutQuart);
            }

            if (selectedItem.BonusSet > 0)
            {
                this.bonusEquipedLabel.text = equipedText;
                this.bonusEquiped.DOAnchorPosX(0, .3f).SetDelay(.1f).SetEase(Ease.OutQuart);
            }            
        }

        private void HideBonus(bool animated = false)
        {
            // Panels park at x = 1000 to sit off screen; ShowBonus brings them back to 0.
            float wayOut = 1000;
            // Running tweens are killed first, so an unfinished slide-in cannot end after the hide
            // and leave a panel visible.
            this.bonusEquiped.DOKill();
            this.bonusScore.DOKill();

            if (animated)
            {
                float time = .3f;
                this.bonusEquiped.DOAnchorPosX(wayOut, time).SetEase(Ease.InCubic);
                // Slide-out runs the set panel first and the score 0.1 s later, over 0.3 s each.
                this.bonusScore.DOAnchorPosX(wayOut, time).SetDelay(.1f).SetEase(Ease.InCubic);
            }else
            {
                this.bonusEquiped.anchoredPosition = new Vector2(wayOut, this.bonusEquiped.anchoredPosition.y);
                this.bonusScore.anchoredPosition = new Vector2(wayOut, this.bonusScore.anchoredPosition.y);
            }
        }

        private void OnClickOnPromotionItem(PromotionItem item)
        {
            // Stored before the item click so the buy path and ExitFullView know a promotion is
            // active.
            this.selectedPromotion = item;

            this.tableVisualsController.ValidateItems();
            // The promotion previews its first item through the normal item path, then shows the
            // buy button with the package price.
            this.OnClickOnTableItem(item.FirstItem);
            // Runs after the item click, overriding whatever button state that click chose for the
            // single item.
            this.ShowPromotionPrice(item);

            // The camera follows the first item's category, not the promotion category.
            this.lastPosition = item.FirstItem.Category.TableCameraLocation;
            this.cameraControllerService.Reference.MoveToCameraID(this.lastPosition);
        }

        private void ShowPromotionPrice(PromotionItem item)
        {
            this.buyButton.gameObject.SetActive(true);
            this.useLabel.SetActive(false);
            this.itemPrice.gameObject.SetActive(true);
            this.itemPrice.SetPrice(item.Package.Price);
        }

        /// <summary>
        /// Queues every prefab of every item in every category for loading. It relies on categories
        /// being built in OnWindowInitialized.
        /// </summary>
        public void OnGetLoadables(IList<ILoadable> loadables)
        {
            for (int i = 0; i < this.categories.Count; i++)
            {
                TableItemCategory category = this.categories[i];
                for (int j = 0; j < category.SortedItems.Count; j++)
                {
                    TableItem visual = category.SortedItems[j];
                    for (int k = 0; k < visual.ResourcePrefabs.Length; k++)
                    {
                        loadables.Add(visual.ResourcePrefabs[k]);
                    }
                }
            }
        }

        public void OnWindowLoaded()
        {
            this.transform.SetAllChildrenActive(true);
            this.buyButton.gameObject.SetActive(false);
            // The full-table view button exists only once the tutorial step is played.
            this.viewTableButton.gameObject.SetActive(TutorialSystem.Instance.HasPlayedTutorial(TutorialID.Step11));

            this.ShowCategories();
        }

        public override void OnClickClose()
        {
            // When a party result is still pending, closing leads to the party start window
            // instead of navigation.
            if (LocalPlayer.Instance.HasResultToBeDisplayed)
            {
                this.windowService.Reference.Open(WindowID.Main.StartParty, true);
            }
            else
            {
                this.windowService.Reference.Open(WindowID.Main.Navigation, true);
            }
        }

        /// <summary>
        /// Back first leaves full view; only a second press reaches the base behaviour.
        /// </summary>
        protected override void BackButtonPressed()
        {
            if (fullview)
            {
                ExitFullView();
            }else
            {
                base.BackButtonPressed();
            }
        }

        /// <summary>
        /// Left empty, so this window runs no focusing of its own.
        /// </summary>
        protected override void FocusSelf()
        {
        }

        //      Buttons       //

        #region Buttons
        private void OnClickBuy()
        {
            AudioController.Play("menu_general_button_select");

            if (this.selectedPromotion != null)
            {
                SingletonBehaviour<BuyPopupWindow>.Instance.Show(new BuyPopupWindow.PurchaseInfo(
                    this.selectedPromotion.Package, 
                    1, 
                    string.Empty, 
                    this.selectedPromotion.Package.DisplayName, 
                    TrackLocation.TableScreen, 
                    this.OnPromotionPurchaseCallback));
            }
            else
            {
                // Opens a purchase only for an unowned item with a package after the tutorial
                // step; in every other case the button acts as "use".
                if (this.selectedItem.ShopItem.SingleItemPackage != null && !this.selectedItem.ShopItem.IsOwned && TutorialSystem.Instance.HasPlayedTutorial(TutorialID.Step11))
                {
                    SingletonBehaviour<BuyPopupWindow>.Instance.Show(new BuyPopupWindow.PurchaseInfo(
                        this.selectedItem.ShopItem.SingleItemPackage, 
                        1, 
                        string.Empty, 
                        this.selectedItem.ShopItem.SingleItemPackage.DisplayName, 
                        TrackLocation.TableScreen, 
                        this.OnPurchaseCallback));
                }
                else
                {
                    // Equips the item, then re-runs the click so the button is re-evaluated
                    // against the new active item.
                    this.tableVisualsController.UseItem(this.selectedItem.Category, this.selectedItem);

                    this.OnClickOnTableItem(this.selectedItem);
                }
            }

           
        }

        private void OnPromotionPurchaseCallback()
        {
            PromotionItemGUI gui = null;
            // The bought set is laid, as a bought item is in OnPurchaseCallback.
            foreach (Backend.Daltavik.PackageEntries.ItemPackageEntry entry in this.selectedPromotion.Package.Entries)
            {
                TableItem item = Backend.Daltavik.Items.Item<TableItem, Backend.Daltavik.Items.TableVisualsItem>.GetClassifier(entry.Item as Backend.Daltavik.Items.TableVisualsItem);
                this.tableVisualsController.ReplaceItem(item.Category, item);
                this.tableVisualsController.UseItem(item.Category, item);
            }
            // Promotions are refreshed only while the bought one is still listed; the refresh
            // drops promotions that became invalid.
            if (promotionsGUI.Items.TryGetValue(this.selectedPromotion, out gui))
            {
                this.RefreshPromotions();
            }
        }

        private void OnPurchaseCallback()
        { 
            TableItemGUI gui = null;
            // Applies the purchase only if the item is still listed in the open category;
            // otherwise the callback does nothing.
            if (this.categoryOptionsGUI.Items.TryGetValue(this.selectedItem, out gui))
            {
                gui.UpdateState();
                this.tableVisualsController.UseItem(this.selectedItem.Category, this.selectedItem);
                this.OnClickOnTableItem(this.selectedItem);
            }
        }

        private void OnClickViewTable()
        {
            if(fullview)
            {
                ExitFullView();
            }else
            {
                EnterFullView();
            }
        }

        /// <summary>
        /// Pushes the header up by 200 and the side bar out by 1000 over 0.2 s, then hides the buy
        /// button and moves the camera to the full-table view.
        /// </summary>
        private void EnterFullView()
        {
            AudioController.Play("menu_general_button_select");
            HideBonus(true);
            this.fullview = true;
            this.headerRect.DOAnchorPosY(200, .2f, true);
            this.buyButton.gameObject.SetActive(false);
            this.sideBar.DOAnchorPosX(-1000, .2f, true);
            this.cameraControllerService.Reference.MoveToCameraID(this.tableFullView);

            // Tells listeners a decoration preview has started.
            Events.TableItems.OnPreview.Dispatch("decorationPreview");
        }

        private void ExitFullView()
        {
            AudioController.Play("menu_general_button_back");
            this.fullview = false;
            this.headerRect.DOAnchorPosY(0, .2f, true);
            // Reselecting the item restores the buy or use button that EnterFullView hid; a selected
            // promotion's buy button shows its package price again.
            this.OnClickOnTableItem(this.selectedItem);
            if (this.selectedPromotion != null)
            {
                this.ShowPromotionPrice(this.selectedPromotion);
            }
            this.sideBar.DOAnchorPosX(0, .2f, true);

            // If no category or promotion has been shown yet, the camera stays at the full view.
            if (this.lastPosition != null)
            {
                this.cameraControllerService.Reference.MoveToCameraID(this.lastPosition);
            }
        }
        #endregion

        //      Initialization      //

        #region Initialization

        private void SortCategroies()
        {
            List<Tab> tabs = SpilGames.Unity.Spil.GameData.Shop.Tabs;

            TableItemCategory[] categoryEnums = new TableItemCategory[Pelsara.Framework.Enums.Enum<TableItemCategory>.Values.Count];
            Pelsara.Framework.Enums.Enum<TableItemCategory>.Values.CopyTo(categoryEnums, 0);
            this.categories = new List<TableItemCategory>(categoryEnums);

            IEnumerable<TableItemCategory> sortedCategories = tabs.Join(this.categories, tab => tab.Name, category => category.Name, (tab, category) => category);
            this.categories = sortedCategories.ToList();

            if (this.activePromotions.Count > 0)
            {
                this.categories.SetPreferred(0);
            }
            else
            {
                this.categories.SetPreferred(1);
            }
        }

        /// <summary>
        /// Keeps only promotions whose BundleId appears in the Promotions tab, ordered by that tab
        /// entry's Position. With no Promotions tab, the list stays empty.
        /// </summary>
        private void CreatePromotions()
        {
            Tab promotionTab = SpilGames.Unity.Spil.GameData.Shop.Tabs
                .FirstOrDefault(t => t.Name == TableItemCategory.Promotions.Name);

            if (promotionTab != null)
            {
                List<Entry> shopPromotions = promotionTab.Entries;
                List<SpilGames.Unity.Helpers.GameData.Promotion> availablePromotions = SpilGames.Unity.Spil.GameData.Promotions;

                foreach (SpilGames.Unity.Helpers.GameData.Promotion promotion in availablePromotions)
                {
                    Entry shopPromotion = shopPromotions.FirstOrDefault(p => p.BundleId == promotion.BundleId);

                    if(shopPromotion != null)
                    {
                        PromotionItem promotionItem = new PromotionItem(promotion);
                        this.activePromotions.Add(promotionItem);
                    }
                }

                this.activePromotions = activePromotions.OrderBy(c => shopPromotions.First(t => t.BundleId == c.BundleID).Position).ToList();
            }       

        }

        private List<PromotionItem> GetActivePromotions()
        {
            // Iterates backwards so RemoveAt does not skip the element after a removed one; the
            // stored list itself is pruned and then returned.
            for (int i = this.activePromotions.Count-1; i >= 0; --i)
            {
                if (!this.activePromotions[i].IsValid)
                {
                    this.activePromotions.RemoveAt(i);
                }
            }

            return this.activePromotions;
        }

        private void ParseBonuses()
        {
            GeneralRecord record = this.gameConfigService.Reference.GeneralSettings;

            foreach(ItemBonus itemBonus in record.TableItemsBonuses)
            {
                // Add throws on a repeated name, so bonus names in the settings must be unique.
                this.itemBonuses.Add(itemBonus.name, itemBonus);
            }
        }

        #endregion
    }
}
