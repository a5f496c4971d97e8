/*
 * State view for a quest in the active slot. It shows the related guest's avatar, name, level and
 * experience bar, a new-quest marker, and the quest's picture texture. It listens to the quest's
 * new-quest value, to quest completion and to player level-up. When this quest's guest completes
 * it, the view levels the guest up, animates the experience bar and a level-up badge, and then
 * asks the quests window to repopulate. If the player also leveled up, that sequence waits until
 * the level-up popup closes. Any completion event disables interaction with the quests window, and
 * GuestLeveledUp re-enables it.
 */
using System.Collections;
using System.Linq;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Quests;
using Pelsara.Jalribex.UI.Shop;
using Pelsara.Jalribex.UI.Tablet.DinnerPartyResult;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Quests
{
	public class QuestGUIStateActive : QuestGUIState, IPointerClickHandler
	{
		protected override Quest.Slot State
		{
			get
			{
				return Quest.Slot.Active;
			}
		}

		/// <summary>
		/// Timings in seconds: the pause before the bar fills, and the base fill duration (the
		/// tween adds 0.25 s, giving 0.75 s).
		/// </summary>
		private const float fillDelay = 0.25f;
		private const float fillDuration = 0.5f;

		[SerializeField]
		private RawImage questImage;

		/// <summary>
		/// Obtained by opening the quests window in Initialize. It is used for selection, finishing
		/// the quest and repopulating.
		/// </summary>
		private QuestsTabletWindow questsTableWindow;

		private LoadableTexture loadableTexture;

		[SerializeField]
		private AvatarGUI avatarGUI;

		[SerializeField]
		private Image guestProgressBar;

		[SerializeField]
		private Text guestNameText;
		
		[SerializeField]
		private Text guestLevelText;

		[SerializeField]
		private GameObject newQuest;

		[SerializeField]
		private GameObject levelUp;

		[SerializeField]
		private RawImage backgroundImage;

		[SerializeField]
		private Image selectedImage;

		/// <summary>
		/// Set by a player level-up event and consumed on this quest's completion, so the guest
		/// animation is deferred until the level-up popup closes.
		/// </summary>
		private bool playerLevelUp = false;

		public override void Initialize(Quest targetItem)
		{
			// Unsubscribing the previous quest's handlers first keeps re-initialization from
			// stacking duplicate subscriptions.
			if (quest != null)
			{
				quest.IsNewQuest.OnValueChangeEvent -= OnNewQuestChange;
				Events.Quests.OnCompleted -= OnQuestCompleted;
				Events.Player.OnLevelUp -= OnPlayerLevelUp;
			}

			base.Initialize(targetItem);

			var followers = 0;

			foreach (var reward in quest.RewardBox.Rewards.Where(x => x.RewardType == Reward.Type.Followers))
			{
				followers += reward.Count;
			}

			// The window is fetched through Open() and cast. The cast yields null if the window is
			// not a QuestsTabletWindow.
			questsTableWindow = WindowID.Main.Quests.GetWindow().Open() as QuestsTabletWindow;
			
			avatarGUI.Display(quest.GuestRelated.AvatarData, true);
			guestNameText.text = quest.GuestRelated.Name;
			guestLevelText.text = string.Format("lvl. {0}", quest.GuestRelated.Level);
			// The float casts avoid integer division. For example, 3 of 5 experience gives a fill
			// of 0.6 instead of 0.
			guestProgressBar.fillAmount = (float)quest.GuestRelated.Experience / (float)quest.GuestRelated.RequiredExperience;
			
			// The marker shows while IsNewQuest is non-zero or the quest is already completed.
			// OnNewQuestChange later checks only the value.
			newQuest.SetActive(quest.IsNewQuest.Value != 0 || quest.IsCompleted);
			
			quest.IsNewQuest.OnValueChangeEvent += OnNewQuestChange;
			Events.Quests.OnCompleted += OnQuestCompleted;
			Events.Player.OnLevelUp += OnPlayerLevelUp;
			playerLevelUp = false;

			// The colour comes from the avatar's part at index 2, and the selection image copies
			// it.
			backgroundImage.color = quest.GuestRelated.AvatarData.Parts[2].ColorSetting.PrimaryA;
			selectedImage.color = backgroundImage.color;
			levelUp.SetActive(false);

			// Cuisine quests show the cuisine's presentation texture, and other quests show the
			// objective's own texture. Either one is loaded only if it is not loaded yet.
			if (quest.Objective.Type == ObjectiveType.CuisineQuest)
			{
				loadableTexture = (quest.Objective as QuestCuisineObjective).Cuisine.PresentationGUITexture;
			}
			else
			{
				loadableTexture = quest.Objective.QuestGUITexture;
			}

			if (!loadableTexture.IsLoaded)
			{
				loadableTexture.Load();
			}

			avatarGUI.Load();
		}

		public Color GetBackgroundColor()
		{
			return backgroundImage.color;
		}

		/// <summary>
		/// Removes the same three handlers that Initialize adds, so the events no longer call this
		/// view after it is destroyed.
		/// </summary>
		private void OnDestroy()
		{
			if (quest != null)
			{
				quest.IsNewQuest.OnValueChangeEvent -= OnNewQuestChange;
				Events.Quests.OnCompleted -= OnQuestCompleted;
				Events.Player.OnLevelUp -= OnPlayerLevelUp;
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			questsTableWindow.SelectQuest(quest);
		}

		private void OnNewQuestChange(int previousValue, int newValue, int change)
		{
			newQuest.SetActive(newValue != 0);
		}

		private void OnPlayerLevelUp(int level)
		{
			playerLevelUp = true;
		}

		private void OnQuestCompleted(Quest completedQuest)
		{
			questsTableWindow.SetInteractable(false);

			// Reacts only when the completed quest's guest matches this view's guest and this
			// quest reports completed. Completions of other quests still set the window
			// non-interactive above.
			if (completedQuest.GuestRelated.ID == quest.GuestRelated.ID && quest.IsCompleted)
			{
				if (playerLevelUp)
				{
					playerLevelUp = false;
					// The animation is deferred: StartLevelUp runs when the popup closes and then
					// unsubscribes itself, so it runs only once.
					SingletonBehaviour<LevelUpPopup>.Instance.onCloseEvent += StartLevelUp;
				}
				else
				{
					Routine.Start(LevelUpGuest(), this);
				}
			}
		}

		private void StartLevelUp()
		{
			SingletonBehaviour<LevelUpPopup>.Instance.onCloseEvent -= StartLevelUp;
			
			Routine.Start(LevelUpGuest(fillDelay), this);
		}

		/// <summary>
		/// Values are captured before LevelUp() changes the guest. The bar target is (experience +
		/// 1) / required, using the old required amount, so 4 of 5 gives 1.0. WillLevelUp decides
		/// whether the badge appears.
		/// </summary>
		private IEnumerator LevelUpGuest(float startDelay = 0)
		{
			var currentExperience = quest.GuestRelated.Experience;
			var newExperience = quest.GuestRelated.Experience + 1;
			var hasLeveledUp = quest.GuestRelated.WillLevelUp;
			var fillAmount = (float)newExperience / (float)quest.GuestRelated.RequiredExperience;

			quest.GuestRelated.LevelUp();
			
			yield return new WaitForSeconds(startDelay);
			
			avatarGUI.Display(quest.GuestRelated.AvatarData, true);
			
			yield return new WaitForSeconds(fillDelay);
			
			// Stops tweens still running on the avatar transform before the quest is finished.
			avatarGUI.transform.DOKill();

			questsTableWindow.FinishQuest();

			// Only an increasing fill is tweened, and GuestLeveledUp starts when that tween
			// completes. Otherwise the fill is set directly.
			if (fillAmount > guestProgressBar.fillAmount)
			{
				guestProgressBar.DOFillAmount(fillAmount, fillDuration + 0.25f)
					.OnComplete(() =>
					{
						Routine.Start(GuestLeveledUp(hasLeveledUp), this);
					});
			}
			else
			{
				guestProgressBar.fillAmount = fillAmount;
			}
		}

		/// <summary>
		/// Plays a 0.75 s scale-in of the badge and updates the level text when the guest leveled,
		/// then waits one more second. It removes its event handlers before the window repopulates
		/// and becomes interactive again.
		/// </summary>
		private IEnumerator GuestLeveledUp(bool hasLeveledUp)
		{
			if (hasLeveledUp)
			{
				var animationTime = 0.75f;

				levelUp.transform.localScale = Vector3.zero;
				levelUp.gameObject.SetActive(true);
				
				levelUp.transform.DOScale(1, animationTime).SetEase(Ease.InOutBack);

				guestLevelText.text = string.Format("lvl. {0}", quest.GuestRelated.Level);

				yield return new WaitForSeconds(animationTime);
			}

			yield return new WaitForSeconds(1f);

			quest.IsNewQuest.OnValueChangeEvent -= OnNewQuestChange;
			Events.Quests.OnCompleted -= OnQuestCompleted;
			Events.Player.OnLevelUp -= OnPlayerLevelUp;

			questsTableWindow.PopulateQuests();
			questsTableWindow.SetCompleteQuest();
			questsTableWindow.SetInteractable(true);
		}
	}
}
