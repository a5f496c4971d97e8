/*
 * Shows the blog currency waiting to be collected as a number and a progress bar, and lets a click
 * collect it. While the window is shown it listens to the follower reward timer, so each tick
 * re-reads the reward. Once CheckHighlight has run, each refresh also starts or stops a looping
 * beat on the collect block and the inherited shake highlight. OnWindowShow resets the flags these
 * animations depend on, so it has to run before CheckHighlight.
 */
using DG.Tweening;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.Timers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
	[DependsOn( typeof(LocalPlayer) )]
	public class TabletBlockBlogReadyToCollect : TabletBlockBase, IOnWindowShow, IOnWindowHide
	{
		[SerializeField]
		private GameObject lockedGameObject = null;
		
		[SerializeField]
		private Transform collectBlock = null;
		
		[SerializeField]
		private Text currency = null;
		[SerializeField]
		private Slider progressBar = null;
		
		[SerializeField]
		private Transform coinIcon = null;
		
		private DinnerPartyBlogEntry currentBlogPost;
		
		private DG.Tweening.Sequence loopSequence;

		private int currentReward;
		
		/// <summary>
		/// These flags record which animations are running so each is started or stopped only once;
		/// animationCompleted keeps both off until CheckHighlight is called.
		/// </summary>
		private bool beatAnimationEnabled;
		private bool animationCompleted;
		private bool shaking;

		public void OnWindowLoaded()
		{
			if( LocalPlayer.Instance == null )
			{
				return;
			}
			
			if( currentBlogPost == null )
			{
				lockedGameObject.SetActive( true );
				return;
			}
			
			if( progressBar != null )
			{
				// Sets the bar's range so normalizedValue is the reward over this level's maximum,
				// e.g. 40 of 100 gives 0.4.
				progressBar.maxValue = LocalPlayer.Instance.BlogMaxRewardCurrentLevel;
				RefreshBlogCurrency();
			}
		}
		
		#region IPointerClickHandler implementation
		public override void OnPointerClick( PointerEventData eventData )
		{
			base.OnPointerClick(eventData);
			// With no pending reward the click only plays the base sound; after collecting, the
			// refresh re-reads the reward and updates the bar and animations.
			if( currentReward > 0 )
			{
				AudioController.Play( "game_reward_chest_coin" );

				LocalPlayer.Instance.CollectFollowerCurrencyReward( coinIcon );
				RefreshBlogCurrency();
			}
		}
		#endregion
		#region IOnWindowShow implementation
		public void OnWindowShow()
		{
			if( LocalPlayer.Instance == null )
			{
				return;
			}
			
			lockedGameObject.SetActive( false );
			beatAnimationEnabled = false;
			animationCompleted = false;
			shaking = false;
			collectBlock.localScale = new Vector3( 1f, 1f, 1f );

			AddBlogTimerChangeEvent();
			RefreshBlogCurrency();
			
			// The refresh inside OnWindowLoaded runs after this assignment, so it works from the
			// current entry.
			currentBlogPost = LocalPlayer.Instance.LastBlogEntry;
			OnWindowLoaded();
		}
		#endregion
		#region IOnWindowHide implementation
		public void OnWindowHide()
		{
			RemoveBlogTimer();
		}
		#endregion
		
		private void AddBlogTimerChangeEvent()
		{
			if( LocalPlayer.Instance.FollowerRewardTimer != null )
			{
				LocalPlayer.Instance.FollowerRewardTimer.OnChangeValueEvent += RefreshBlogCurrency;
			}
		}
		
		private void RemoveBlogTimer()
		{
			if( LocalPlayer.Instance.FollowerRewardTimer != null )
			{
				LocalPlayer.Instance.FollowerRewardTimer.OnChangeValueEvent -= RefreshBlogCurrency;
			}
		}
		
		/// <summary>
		/// The timer parameter only matches the event's signature and is ignored.
		/// </summary>
		private void RefreshBlogCurrency( PersistentTimer timer = null)
		{
			if( progressBar != null && currentBlogPost != null )
			{
				currentReward = LocalPlayer.Instance.BlogCurrencyReward;
				progressBar.value = currentReward;
				currency.text = currentReward.ToString();
				if( animationCompleted )
				{
					CheckShaking();
				}
			}
		}

		private void CheckShaking()
		{
			if( progressBar.value == 0f )
			{
				if( beatAnimationEnabled )
				{
					beatAnimationEnabled = false;
					StopBeatAnimation();
				}
				
				if( shaking )
				{
					shaking = false;
					ToggleHighlight( false );
				}
				
				return;
			}

			// With a maximum of 100, a reward of 41 starts the shake at a quarter of the rotation,
			// so ±1.75°; any nonzero reward starts the beat.
			if( progressBar.normalizedValue > 0.4f && !shaking )
			{
				shaking = true;
				ToggleHighlight( true, 1.05f, 0.25f );
			}
			if( !beatAnimationEnabled )
			{
				beatAnimationEnabled = true;
				StartBeatAnimation( 0.75f );
			}
			
		}
		
		private void StartBeatAnimation( float delay )
		{
			if( loopSequence != null )
			{
				loopSequence.Kill();
			}
			transform.localScale = new Vector3( 1f, 1f, 1f );
			
			collectBlock.localScale = new Vector3( 1f, 1f, 1f );
			loopSequence = DG.Tweening.DOTween.Sequence();
			loopSequence.Pause();
			
			loopSequence.AppendInterval( 1f );
			// Each loop waits one second, then punches the block's scale by 0.1 for 0.8 seconds
			// with five vibrations.
			loopSequence.Append( collectBlock.DOPunchScale( new Vector3( 0.1f, 0.1f, 0f ), 0.8f, 5, 0.5f ) );
			
			loopSequence.SetLoops( -1 );
			loopSequence.Play();
		}
		
		private void StopBeatAnimation()
		{
			if( loopSequence != null )
			{
				loopSequence.Kill();
			}
			
			collectBlock.DOScale( new Vector3( 1f, 1f, 1f ), 0.5f ).SetEase( Ease.OutElastic, 0.2f );
		}

		public override void CheckHighlight()
		{
			base.CheckHighlight();
			animationCompleted = true;
			// Removing before adding keeps exactly one subscription, since OnWindowShow has
			// already subscribed.
			RemoveBlogTimer();
			AddBlogTimerChangeEvent();
			RefreshBlogCurrency();
		}
	}
}
