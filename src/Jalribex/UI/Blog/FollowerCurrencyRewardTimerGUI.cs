/*
 * Shows the player's follower reward timer and lets the player collect the blog currency reward
 * once it finishes, by clicking either the panel or the ready button. Update refreshes the
 * countdown and the fill each frame and shows the ready button when the timer finishes. A click on
 * a finished timer starts an animation that flies the currency label to the tablet header's soft
 * currency display and fades it out. When the animation completes, the label returns home and the
 * reward is collected. The clicked flag blocks repeat clicks and pauses Update until that callback
 * runs.
 */
using System;
using DG.Tweening;

using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.UI.UIKit.Buttons;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Blog
{
	public class FollowerCurrencyRewardTimerGUI : MonoBehaviour, IPointerClickHandler, IOnWindowInitialized
	{
		[SerializeField]
		private GameObject enabler = null;

		[SerializeField]
		private Image timerFill = null;
		[SerializeField]
		private Text timerText = null;
		[SerializeField]
		private Text currencyText = null;
		[SerializeField]
		private DefaultButton readyButton = null;

		[SerializeField]
		private CanvasGroup currencyCanvasGroup = null;
		[SerializeField]
		private Transform currencyParent = null;

		[NonSerialized]
		private bool showingButton = false;

		private ServiceReference<IWindowService> windowService = new ServiceReference<IWindowService>();

		/// <summary>
		/// Set while the collect animation runs and reset in the sequence's callback.
		/// </summary>
		private bool clicked = false;

		private void OnEnable()
		{
			if (this.Timer == null)
			{
				this.enabler.SetActive(false);
				return;
			}

			this.currencyText.text = LocalPlayer.Instance.BlogCurrencyReward.ToString();
			this.enabler.SetActive(true);

			this.currencyCanvasGroup.alpha = 1f;
			// Puts the currency label back under its home parent at the local origin each time the
			// panel is enabled.
			this.currencyCanvasGroup.transform.SetParent(currencyParent, false);
			this.currencyCanvasGroup.transform.localPosition = Vector3.zero;
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			this.OnClick();
		}

		public void OnWindowInitialized(Window window)
		{
			this.readyButton.Button.onClick.AddListener(this.OnClick);
			// Records the label's starting parent as its home; OnEnable and the animation callback
			// both return it there.
			this.currencyParent = currencyCanvasGroup.transform.parent;
		}

		private PersistentTimer Timer
		{
			get
			{
				return LocalPlayer.Instance.FollowerRewardTimer;
			}
		}

		private void Update()
		{
			if (!this.enabler.activeSelf)
			{
				return;
			}

			if (this.clicked)
			{
				return;
			}

			this.timerText.text = Timer.RemainingTimeAsSeconds.TimeToStringHHMMSS();
			this.timerFill.fillAmount = Timer.NormalizedTime;

			if (this.Timer.IsFinished)
			{
				this.timerText.text = LocalizationKeys.TabletBlogTapToCollect.Localized;

				if (!this.showingButton)
				{
					this.readyButton.Show(true);
					this.showingButton = true;
				}
			}
		}

		private void OnClick()
		{
			if (Timer == null || !Timer.IsFinished)
			{
				return;
			}

			if (this.clicked)
			{
				return;
			}

			this.clicked = true;

			this.readyButton.Hide(true);

			AnimateCurrency();
		}

		private void AnimateCurrency()
		{
			TabletHeaderWindow headerWindow = this.windowService.Reference.GetWindow<TabletHeaderWindow>();
			RectTransform currencyParentRectTransform = headerWindow.SoftCurrencyGUIPrefab.transform as RectTransform;
			// SetParent keeps the world position here, so tweening local X and Y to zero below
			// slides the label onto the header's currency display.
			this.currencyCanvasGroup.transform.SetParent(currencyParentRectTransform);

			Sequence sequence = DOTween.Sequence();

			// Timeline: both moves run from 0 to 0.7 s and the fade-out from 0.5 to 0.7 s. Then
			// the callback runs, followed by a 0.5 s fade back in, about 1.2 s in all.
			sequence.Append(this.currencyCanvasGroup.transform.DOLocalMoveY(0f, 0.7f).SetEase(Ease.InOutQuart));
			sequence.Insert(0f, this.currencyCanvasGroup.transform.DOLocalMoveX(0f, 0.7f).SetEase(Ease.InOutQuart));
			sequence.Insert(0.5f, this.currencyCanvasGroup.DOFade(0f, 0.2f));
			sequence.AppendCallback(() =>
			{
				this.currencyCanvasGroup.transform.SetParent(currencyParent, false);
				this.currencyCanvasGroup.transform.localPosition = Vector3.zero;
				this.currencyText.text = LocalPlayer.Instance.BlogCurrencyReward.ToString();
				this.clicked = false;
				LocalPlayer.Instance.CollectFollowerCurrencyReward();
				this.showingButton = false;
			});
			sequence.Append(currencyCanvasGroup.DOFade(1f, 0.5f));
		}
	}
}
