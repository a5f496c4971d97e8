/*
 * Shows the local player's name, level, progress toward the next level in followers, and their
 * avatar in the tablet header. Once LocalPlayer is available, it listens for follower count
 * changes and plays a sound and refreshes the display on each one. The window callbacks supply the
 * avatar's animated texture as a loadable, then display the avatar when loading finishes and again
 * on show, alongside a text refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Avatars;
using Pelsara.Framework.SubPrefab;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.General;
using System.Collections;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.General.Progress;
namespace Pelsara.Jalribex.UI.Tablet.Header
{
    [DependsOn(typeof(LocalPlayer))]
    public class LocalPlayerGUI : MonoBehaviour, IOnWindowInitialized, IOnWindowShow, IOnWindowGetLoadables, IOnWindowLoaded
    {
        [SerializeField]
        AvatarGUI avatarGUI;
        [SerializeField]
        AvatarGUISubPrefab avatarGUISubPrefab;
        [SerializeField]
        Text nameText;
        [SerializeField]
        Text levelText;
        [SerializeField]
        Text followersProgress;
        [SerializeField]
        Image progressBar;
        [SerializeField]
        Audio.AudioItemReference addExperienceAudio;

        ServiceReference<ProgressionService> progressionService;

        public void OnWindowInitialized (Window window)
        {
            this.WaitForDependencies(Initialize);
        }


        void Initialize ()
        {
            LocalPlayer.Instance.FollowerCount.OnValueChangeEvent += OnFollowersChange;
        }

        void OnDestroy ()
        {
            LocalPlayer.Instance.FollowerCount.OnValueChangeEvent -= OnFollowersChange;
        }

        void OnFollowersChange (int newValue, int previousValue, int change)
        {
            addExperienceAudio.PlayIfNotPlaying();
            UpdateInformation();
        }

        public void UpdateInformation()
        {
            nameText.text = LocalPlayer.Instance.Name;
            // Level.Value is shown plus one, so a stored level of 0 reads as lvl. 1.
            levelText.text = string.Format("lvl. {0}", LocalPlayer.Instance.Level.Value + 1);

            float fillAmount;

            // At the maximum level record, the bar is full, the follower text is hidden, and no
            // next-level requirement is queried.
            if (LocalPlayer.Instance.Level.Value == progressionService.Reference.MaximumLevelRecord.Level)
            {
                fillAmount = 1;
                followersProgress.gameObject.SetActive(false);
            }
            else
            {
                // Progress is measured within the current level. For example, thresholds of 100
                // and 250 with 175 followers give current 75, range 150 and a fill of 0.5.
                int nextLevelFollowers = progressionService.Reference.GetFollowerCountRequiredForLevel(LocalPlayer.Instance.Level.Value + 1);
                int levelFollowers = progressionService.Reference.GetFollowerCountRequiredForLevel(LocalPlayer.Instance.Level.Value);
                int range = nextLevelFollowers - levelFollowers;
                int current = LocalPlayer.Instance.FollowerCount.Value - levelFollowers;
                fillAmount = (float)current / range;
                followersProgress.gameObject.SetActive(true);
                followersProgress.text = string.Format("{0}/{1}", current, range);
            }

            // Increases animate over one second; decreases, such as the drop after reaching a new
            // level, are applied at once.
            if (fillAmount > progressBar.fillAmount)
            {
                progressBar.DOFillAmount(fillAmount, 1);
            }
            else
            {
                progressBar.fillAmount = fillAmount;
            }
        }

        public void OnWindowShow()
        {
            UpdateInformation();

            if (avatarGUI == null)
            {
                avatarGUI = avatarGUISubPrefab.Instance;
            }

            if (LocalPlayer.Instance.HasAvatar == true)
            {
                avatarGUI.Display(LocalPlayer.Instance.Avatar, true);
            }
        }

        public void OnGetLoadables(IList<ILoadable> loadables)
        {
            // avatarGUI may be left unset in the Inspector; it then falls back to the sub-prefab's
            // instance. OnWindowLoaded uses it without this check, so it relies on this method
            // having run first.
            if (avatarGUI == null)
            {
                avatarGUI = avatarGUISubPrefab.Instance;
            }
            if (LocalPlayer.Instance.HasAvatar == true)
            {
                // The animated texture is handed to the window's loading step, after which
                // OnWindowLoaded displays the avatar.
                loadables.Add(LocalPlayer.Instance.Avatar.AnimatedTexture);
            }
            
        }

        public void OnWindowLoaded()
        {
            if (LocalPlayer.Instance.HasAvatar == true)
            {
                avatarGUI.Display(LocalPlayer.Instance.Avatar, true);
            }
        }
    }

    public class LocalPlayerGUISubPrefab : SubPrefab<LocalPlayerGUI>
    {
        public RectTransform RectTransform
        {
            get
            {
                // The cast throws unless the sub-prefab's transform is a RectTransform.
                return (RectTransform)transform;
            }
        }
    }
}
