/*
 * Reward popups that open horizontally, show one reward and then close. Show and ShowAndKeep store
 * the box usage and track location, call the subclass's Setup, tween the X scale to 1 using the
 * timings in UiKitConfiguration, run the subclass's DisplayContent, and in Show's case tween the X
 * scale back to 0. Each subclass returns a fixed Reward.Type from DisplayType and casts the
 * incoming reward to its concrete type in Setup. In DisplayContent a subclass either starts a
 * currency animation on the tablet header or pushes an unlock item into a shared unlock
 * sub-prefab. Every pause uses WaitForSecondsOrTap, so a tap ends the current wait early.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.UI.Shop;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.UI.Tablet.DinnerPartyResult;
using Pelsara.Jalribex.UI.Tablet.Header;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Rewards
{
    /// <summary>
    /// Subclasses supply Setup and DisplayContent. The base class owns the open, content and close
    /// sequence and the displayed flag.
    /// </summary>
    public abstract class RewardGUIBase : MonoBehaviour
    {
        /// <summary>
        /// Played only through PlayAppearSound. Neither Show path starts it.
        /// </summary>
        [SerializeField] private AudioItemReference            showAudio;
        /// <summary>
        /// Show sets this true once the popup is fully open and false after it closes. ShowAndKeep
        /// sets it true only after the content finishes and leaves it true. Restart clears it.
        /// </summary>
        public                   bool                          displayed;
        /// <summary>
        /// Assigned on every Show or ShowAndKeep before Setup runs, so subclasses can read it from
        /// Setup onward.
        /// </summary>
        protected                RewardBoxUsage                boxUsage;
        protected                TrackLocation                 trackLocation;

        /// <summary>
        /// The currency subclasses use this to look up the header window and the shop window.
        /// </summary>
        protected ServiceReference<IWindowService> windowService = new ServiceReference<IWindowService>();

        public abstract Reward.Type DisplayType { get; }

        /// <summary>
        /// Runs before the popup opens. Subclasses cast the reward directly, so a reward of the
        /// wrong type throws InvalidCastException here.
        /// </summary>
        protected abstract void Setup(Reward            targetReward);

        /// <summary>
        /// Runs while the popup is fully open, so its length decides how long the reward stays on
        /// screen.
        /// </summary>
        protected abstract IEnumerator DisplayContent();

        public IEnumerator Show(Reward targetReward, RewardBoxUsage targetBoxUsage, TrackLocation trackLocation)
        {
            boxUsage = targetBoxUsage;
            this.trackLocation = trackLocation;
            Setup(targetReward);
            // Only the X scale tweens, so the popup opens from a zero-width strip, the state
            // Restart leaves it in. The yield holds the coroutine until the tween completes.
            yield return transform.DOScaleX(1f, SingletonScriptableObject<UiKitConfiguration>.Instance.ScaleInTime).SetEase(SingletonScriptableObject<UiKitConfiguration>.Instance.ScaleInEase).WaitForCompletionEnumerator();
            displayed = true;
            yield return DisplayContent();
            yield return transform.DOScaleX(0f, SingletonScriptableObject<UiKitConfiguration>.Instance.ScaleOutTime).SetEase(SingletonScriptableObject<UiKitConfiguration>.Instance.ScaleOutEase).WaitForCompletionEnumerator();
            displayed = false;
        }

        /// <summary>
        /// Like Show, but it never scales out. Unlike Show, displayed turns true only after the
        /// content has finished.
        /// </summary>
        public IEnumerator ShowAndKeep(Reward targetReward, RewardBoxUsage targetBoxUsage, TrackLocation trackLocation)
        {
            boxUsage = targetBoxUsage;
            this.trackLocation = trackLocation;
            Setup(targetReward);
            yield return transform.DOScaleX(1f, SingletonScriptableObject<UiKitConfiguration>.Instance.ScaleInTime).SetEase(SingletonScriptableObject<UiKitConfiguration>.Instance.ScaleInEase).WaitForCompletionEnumerator();
            yield return DisplayContent();
            displayed = true;
        }

        public void PlayAppearSound()
        {
            showAudio.Play();
        }

        /// <summary>
        /// Puts the popup back in its closed state, collapsed to zero width and centred on its
        /// parent, ready for another Show.
        /// </summary>
        public void Restart()
        {
            displayed = false;
            transform.localScale = new Vector3(0, 1, 1);
            transform.localPosition = new Vector3(0, 0, 0);
            transform.DOScaleX(0f, SingletonScriptableObject<UiKitConfiguration>.Instance.ScaleOutTime).SetEase(SingletonScriptableObject<UiKitConfiguration>.Instance.ScaleOutEase);
        }

        /// <summary>
        /// Counts down by Time.deltaTime once per frame. At 60 fps, 1 second is about 60 frames. A
        /// seconds value of zero or less returns without yielding.
        /// </summary>
        protected IEnumerator WaitForSecondsOrTap(float seconds)
        {
            float remainingTime = seconds;

            while (remainingTime > 0)
            {
                // The press is checked before any time is subtracted, so a press in the frame the
                // wait starts ends it at once.
                if (Input.GetMouseButtonDown(0))
                {
                    break;
                }

                remainingTime -= Time.deltaTime;
                yield return null;
            }
        }
    }

    /// <summary>
    /// Shows a hard-currency amount and animates it into the header's hard-currency display.
    /// </summary>
    public class RewardGUIHardCurrency : RewardGUIBase
    {
        [SerializeField] private Text countText;
        
        public override Reward.Type DisplayType
        {
            get { return Reward.Type.HardCurrency; }
        }

        /// <summary>
        /// Caches the count and writes it with a leading x and a trailing space. A count of 25
        /// becomes "x25 ".
        /// </summary>
        protected override void Setup(Reward targetReward)
        {
            reward = (HardCurrencyReward) targetReward;
            countText.text = string.Empty;
            count = reward.Count;
            UpdateDisplay();
        }

        protected override IEnumerator DisplayContent()
        {
            // The header and the shop tablet window are fetched on every run, so both must be
            // registered with the window service when this reward plays.
            TabletHeaderWindow header = windowService.Reference.GetWindow<TabletHeaderWindow>();
            ShopTabletWindow shop = windowService.Reference.GetWindow<ShopTabletWindow>();

            // The transmitter is set on CurrenciesGUI through a static call, before the header
            // animation starts, so it applies to that animation.
            CurrenciesGUI.SetTransmitter(shop.transform);

            header.CurrenciesGUI.StartHardCurrencyAnimation();

            yield return WaitForSecondsOrTap(1f);

            // Set only after the wait, whether it ended on time or on a tap.
            header.HardCurrencyGUI.UpdateCurrency = true;
        }

        private void UpdateDisplay()
        {
            countText.text = string.Format("x{0} ", count);
        }

        private HardCurrencyReward reward;
        private int count;
    }

    /// <summary>
    /// Shows an ingredient bag as localized text combining the count and the quality name.
    /// </summary>
    public class RewardGUIIngredientsBag : RewardGUIBase
    {
        [SerializeField] private Text countText;

        public override Reward.Type DisplayType
        {
            get { return Reward.Type.IngredientBag; }
        }

        protected override void Setup(Reward targetReward)
        {
            reward = (IngredientBagReward)targetReward;
            countText.text = string.Empty;
            count = reward.Count;
            UpdateDisplay();
        }

        protected override IEnumerator DisplayContent()
        {
            yield return WaitForSecondsOrTap(0.5f);
        }

        private void UpdateDisplay()
        {
            // The localized template receives the count as argument 0 and the quality display name
            // as argument 1.
            countText.text = string.Format(LocalizationKeys.RewardBag.Localized, count, reward.IngredientQualityType.DisplayName);
        }

        private IngredientBagReward reward;
        private int count;
        private static ServiceReference<SpilService> spilService = new ServiceReference<SpilService>();
    }

    /// <summary>
    /// Shows one inventory dish slot unlock. The reward carries no data this popup reads.
    /// </summary>
    public class RewardGUIInventorySlot : RewardGUIBase
    {
        [SerializeField] private UnlockGUISSubPrefab   unlocksGuisSubPrefab;
        [SerializeField] private Text countText;

        public override Reward.Type DisplayType
        {
            get { return Reward.Type.InventorySlot; }
        }

        /// <summary>
        /// The reward argument is ignored. Setup only empties the text and the unlock list, so
        /// nothing from an earlier reward remains.
        /// </summary>
        protected override void Setup(Reward targetReward)
        {
            countText.text = string.Empty;
            unlocksGuisSubPrefab.Instance.Clear();
        }

        protected override IEnumerator DisplayContent()
        {
            // A fresh unlock item is created on each display and added to the list cleared in
            // Setup, so the list shows only this item.
            var unlockItem = new InventoryDishSlotUnlockItem();

            if (unlockItem != null)
            {
                unlocksGuisSubPrefab.Instance.AddItem(unlockItem);
                unlocksGuisSubPrefab.Instance.Show(unlockItem, 0);
            }
            // The wait is longer than for other unlocks, 1.5 seconds unless tapped.
            yield return WaitForSecondsOrTap(1.5f);
        }
    }

    /// <summary>
    /// Shows an unlocked kitchen decoration through the unlock sub-prefab, with a sound.
    /// </summary>
    public class RewardGUIKitchenVisual : RewardGUIBase
    {
        [SerializeField] private AudioItemReference unlockedRecipeAudio;
        [SerializeField] private UnlockGUISSubPrefab   unlocksGuisSubPrefab;
        [SerializeField] private Text countText;

        public override Reward.Type DisplayType
        {
            get { return Reward.Type.KitchenDecoration; }
        }

        protected override void Setup(Reward targetReward)
        {
            reward = (KitchenDecorationReward)targetReward;
            countText.text = string.Empty;
            // Clearing here keeps items from an earlier reward out of the list before
            // DisplayContent adds this one.
            unlocksGuisSubPrefab.Instance.Clear();
        }

        protected override IEnumerator DisplayContent()
        {
            var rewardVisual = reward.KitchenVisual;
            var rewardUnlock = new KitchenVisualUnlockItem(rewardVisual);
            
            // The sound starts before the item is added, so it plays as the item appears.
            unlockedRecipeAudio.Play();
            unlocksGuisSubPrefab.Instance.AddItem(rewardUnlock);
            unlocksGuisSubPrefab.Instance.Show(rewardUnlock, 0);
            yield return WaitForSecondsOrTap(1f);
        }

        private KitchenDecorationReward reward;
    }

    /// <summary>
    /// Shows the unlocked recipe's display name as text only. No unlock item is created.
    /// </summary>
    public class RewardGUIRecipe : RewardGUIBase
    {
        [SerializeField] private UnlockGUISSubPrefab unlocksGuisSubPrefab;
        [SerializeField] private Text countText;

        public override Reward.Type DisplayType
        {
            get { return Reward.Type.Recipe; }
        }

        protected override void Setup(Reward targetReward)
        {
            reward = (RecipeReward)targetReward;
            countText.text = string.Empty;
            unlocksGuisSubPrefab.Instance.Clear();
            UpdateDisplay();
        }

        protected override IEnumerator DisplayContent()
        {
            var rewardVisual = reward.Recipe;
            // This writes the same display name that Setup already set.
            countText.text = string.Format("{0}", rewardVisual.DisplayName);
            yield return WaitForSecondsOrTap(0.5f);
        }

        private void UpdateDisplay()
        {
            countText.text = reward.Recipe.DisplayName;
        }

        private RecipeReward reward;
    }

    /// <summary>
    /// Shows a soft-currency amount and animates it into the header's soft-currency display. It
    /// follows the same sequence as the hard-currency popup.
    /// </summary>
    public class RewardGUISoftCurrency : RewardGUIBase
    {
        [SerializeField] private Text countText;
        
        public override Reward.Type DisplayType
        {
            get { return Reward.Type.SoftCurrency; }
        }

        protected override void Setup(Reward targetReward)
        {
            reward = (SoftCurrencyReward) targetReward;
            countText.text = string.Empty;
            // A count of 300 is shown as "x300 ".
            count = reward.Count;
            UpdateDisplay();
        }

        protected override IEnumerator DisplayContent()
        {
            TabletHeaderWindow header = windowService.Reference.GetWindow<TabletHeaderWindow>();
            ShopTabletWindow shop = windowService.Reference.GetWindow<ShopTabletWindow>();

            CurrenciesGUI.SetTransmitter(shop.transform);

            // The transmitter is set to the shop window just before this animation starts.
            header.CurrenciesGUI.StartSoftCurrencyAnimation();
            
            yield return WaitForSecondsOrTap(1.0f);

            header.SoftCurrencyGUI.UpdateCurrency = true;
        }

        private void UpdateDisplay()
        {
            countText.text = string.Format("x{0} ", count);
        }

        private SoftCurrencyReward reward;
        private int count;
    }

    /// <summary>
    /// Shows one table seat unlock. Like the inventory slot popup, it reads nothing from the
    /// reward.
    /// </summary>
    public class RewardGUITableSeat : RewardGUIBase
    {
        [SerializeField] private UnlockGUISSubPrefab   unlocksGuisSubPrefab;
        [SerializeField] private Text countText;

        public override Reward.Type DisplayType
        {
            get { return Reward.Type.TableSeat; }
        }

        protected override void Setup(Reward targetReward)
        {
            countText.text = string.Empty;
            unlocksGuisSubPrefab.Instance.Clear();
        }

        protected override IEnumerator DisplayContent()
        {
            var unlockItem = new TableSeatUnlockItem();

            if (unlockItem != null)
            {
                unlocksGuisSubPrefab.Instance.AddItem(unlockItem);
                unlocksGuisSubPrefab.Instance.Show(unlockItem, 0);
            }
            yield return WaitForSecondsOrTap(1.5f);
        }
    }

    /// <summary>
    /// Shows an unlocked table decoration, with its name in the text and an unlock item in the
    /// sub-prefab.
    /// </summary>
    public class RewardGUITableVisual : RewardGUIBase
    {
        [SerializeField] private UnlockGUISSubPrefab unlocksGuisSubPrefab;
        [SerializeField] private Text countText;

        public override Reward.Type DisplayType
        {
            get { return Reward.Type.TableDecoration; }
        }

        protected override void Setup(Reward targetReward)
        {
            reward = (TableDecorationReward)targetReward;
            countText.text = string.Empty;
            unlocksGuisSubPrefab.Instance.Clear();
        }

        protected override IEnumerator DisplayContent()
        {
            var rewardVisual = reward.TableItem;
            // The name text is written only here, once the popup is open. Setup leaves it empty.
            countText.text = string.Format("{0}", rewardVisual.DisplayName);
            var rewardUnlock = new TableVisualUnlockItem(rewardVisual);
            unlocksGuisSubPrefab.Instance.AddItem(rewardUnlock);
            unlocksGuisSubPrefab.Instance.Show(rewardUnlock, 0);
            yield return WaitForSecondsOrTap(1f);
        }

        private TableDecorationReward reward;
    }

    /// <summary>
    /// Shows each recipe tip in turn as a recipe unlock with a sound.
    /// </summary>
    public class RewardGUITips : RewardGUIBase
    {
        [SerializeField] private AudioItemReference unlockedRecipeAudio;
        [SerializeField] private UnlockGUISSubPrefab unlocksGuisSubPrefab;
        [SerializeField] private Text countText;

        public override Reward.Type DisplayType
        {
            get { return Reward.Type.Tips; }
        }

        protected override void Setup(Reward targetReward)
        {
            reward = (TipsReward)targetReward;
            countText.text = string.Empty;
            unlocksGuisSubPrefab.Instance.Clear();
        }

        protected override IEnumerator DisplayContent()
        {
            // Each tip waits 0.5 seconds or a tap, and a final 1 second follows. Three tips take
            // up to 2.5 seconds. An empty list gives only the final wait.
            for (int i = 0; i < reward.RecipeTips.Count; i++)
            {
                RecipeTip rewardRecipeTip = reward.RecipeTips[i];
                var recipeUnlock = new RecipeUnlockItem(rewardRecipeTip.Recipe);

                if (recipeUnlock != null)
                {
                    // The sound replays for every tip, just before that tip's item is added and
                    // shown.
                    unlockedRecipeAudio.Play();
                    unlocksGuisSubPrefab.Instance.AddItem(recipeUnlock);
                    unlocksGuisSubPrefab.Instance.Show(recipeUnlock, 0);
                }
                yield return WaitForSecondsOrTap(0.5f);
            }
            yield return WaitForSecondsOrTap(1f);
        }

        private TipsReward reward;
    }
}
