/*
 * Shows one guest's reaction after a dinner party, in two stages. Initialize fills the texts and
 * the progress bar from a GuestOpinion and loads the avatar data if it is not loaded yet. While
 * showed is false, OnShow plays the avatar intro, an optional overlay fill, the comment popup and
 * a mood animation, and then sets showed. Later OnShow calls hide the comment, show the status
 * block and animate the experience bar, with level-up effects when due. OnDespawn clears the item
 * and unloads the avatar data only if Initialize loaded it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.UI.Generic;
using DG.Tweening.Core;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.Avatars;

using Pelsara.Pooling;
using Pelsara.Framework.Routines;
namespace Pelsara.Jalribex.UI.Tablet
{
    public class GuestOpinionGUI : MonoBehaviour, IItemGUI<GuestOpinion>, IOnDespawn
    {
        [SerializeField]
        GameObject guestStatusBlock;
        [SerializeField]
        Text guestNameText;
        [SerializeField]
        Text guestLevelText;
        [SerializeField]
        Text guestProgressText;
        [SerializeField]
        Image guestProgressBar;

        [SerializeField]
        GameObject guestCommentBlock;
        [SerializeField]
        Text guestCommentText;

        [SerializeField]
        GameObject guestLevelUp;

        [SerializeField]
        AvatarGUISubPrefab avatarSubPrefab;
        [SerializeField]
        bool animatedAvatar = true;
        [SerializeField]
        bool farewellComments;

        [SerializeField]
        GameObject happyParticlesPrefab;

        [SerializeField]
        ParticleSystem levelUpParticles;
        [SerializeField]
        Audio.AudioItemReference levelUpAudio;

        /// <summary>
        /// fillDelay is waited at the start of both show coroutines; fillDuration is how long the
        /// avatar overlay fill takes.
        /// </summary>
        private const float fillDelay = 0.25f;
        private const float fillDuration = 0.5f;

        AvatarData itemAvatarData;

        /// <summary>
        /// This is set only when Initialize itself called Load, so OnDespawn unloads just the data
        /// this component loaded and leaves data that was already loaded alone.
        /// </summary>
        private bool wasLoaded = false;

        ParticleSystem happyParticlesInstance;
        /// <summary>
        /// The prefab is instantiated lazily as a child, placed at the avatar sub-prefab's local
        /// position, and the first ParticleSystem found in it is cached; only the Happy branch
        /// reads this property, so other moods never create it.
        /// </summary>
        ParticleSystem HappyParticlesInstance
        {
            get
            {
                if (happyParticlesInstance == null)
                {
                    var instance = Instantiate(happyParticlesPrefab, transform);
                    instance.transform.localPosition = avatarSubPrefab.transform.localPosition;
                    happyParticlesInstance = instance.GetComponentInChildren<ParticleSystem>();
                }
                return happyParticlesInstance;
            }
        }

        GuestOpinion item;
        bool showed;
        int currentExperience;
        int newExperience;
        float fillAmount;

        bool hasLeveledUp;

        public void Initialize (GuestOpinion targetItem)
        {
            item = targetItem;
            showed = false;

            guestCommentBlock.SetActive(false);
            guestStatusBlock.SetActive(false);
            guestLevelUp.SetActive(false);

            // The bar starts at the current experience and later fills toward one more point; for
            // example, Experience 3 with RequiredExperience 5 starts the bar at 0.6 and targets
            // 0.8.
            currentExperience = item.Guest.Experience;
            newExperience = item.Guest.Experience + 1;
            // This is read at Initialize and used later by the fill-completion callback to decide
            // whether to play the level-up effects.
            hasLeveledUp = item.Guest.WillLevelUp;

            guestLevelText.text = string.Format("lvl. {0}", item.Guest.Level);

            fillAmount = (float)newExperience / item.Guest.RequiredExperience;
            guestProgressBar.fillAmount = (float)currentExperience / item.Guest.RequiredExperience;

            // Shows the post-gain experience and the requirement, each multiplied by 100.
            guestProgressText.text = string.Format("{0}/{1}", newExperience * 100f, item.Guest.RequiredExperience * 100f);
            guestNameText.text = item.Guest.Name;

            if (farewellComments == true)
            {
                guestCommentText.text = item.Guest.GetGoodByeComment();
            }
            else
            {
                guestCommentText.text = item.Comment;
                // Without farewell comments the avatar is shifted left; ShowGuestsEnumerator
                // applies the same position again before the intro.
                avatarSubPrefab.transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-300, 0, 0);
            }

            wasLoaded = false;

            itemAvatarData = item.Guest.AvatarData;
            if (itemAvatarData.IsLoaded == false)
            {
                itemAvatarData.Load();
                wasLoaded = true;
            }

            avatarSubPrefab.Instance.Display(itemAvatarData, animatedAvatar);
        }

        public void OnShow ()
        {
            if (showed == false)
            {
                // The first show plays the intro and the comment. Once that coroutine has finished
                // and set showed, later calls switch to the status view.
                Routine.Start(ShowGuestsEnumerator());
            }
            else
            {
                Routine.Start(ShowGuestsStatusEnumerator());
            }
        }

        IEnumerator ShowGuestsEnumerator ()
        {
            yield return new WaitForSeconds(fillDelay);
            // Stops tweens still running on the avatar's transform before the intro starts.
            avatarSubPrefab.Instance.transform.DOKill();

            if (farewellComments == false)
            {
                avatarSubPrefab.transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-300, 0, 0);
            }
            yield return avatarSubPrefab.Instance.ShowIntro();

            if (farewellComments == false)
            {
                // Sad guests play the overlay without filling it; Happy and Average guests pass
                // true.
                bool fillBar = item.Happiness != Guest.Happiness.Sad;
                yield return avatarSubPrefab.Instance.FillOverlayEnumerator(fillBar, fillDuration);
            }

            // The comment block scales in only after the intro and the overlay have both been
            // awaited.
            UiKitConfiguration.DoScaleInTween(guestCommentBlock.transform, 0);

            if (animatedAvatar == true && farewellComments == false)
            {
                switch (item.Happiness)
                {
                    case Guest.Happiness.Happy:
                        avatarSubPrefab.Instance.Animate(AvatarObject.AnimationType.VeryHappyLooping);
                        HappyParticlesInstance.Play();
                        break;
                    case Guest.Happiness.Average:
                        avatarSubPrefab.Instance.Animate(AvatarObject.AnimationType.Neutral);
                        break;
                    case Guest.Happiness.Sad:
                        avatarSubPrefab.Instance.Animate(AvatarObject.AnimationType.UnhappyLooping);
                        break;
                }
            }
            else
            {
                // Farewell views and non-animated avatars get the plain Happy animation whatever
                // the guest's mood.
                avatarSubPrefab.Instance.Animate(AvatarObject.AnimationType.Happy);
            }

            // Set last, so ShowGuestsStatusEnumerator runs only for an OnShow that arrives after
            // the whole intro sequence has completed.
            showed = true;
        }

        IEnumerator ShowGuestsStatusEnumerator ()
        {
            yield return new WaitForSeconds(fillDelay);
            avatarSubPrefab.Instance.transform.DOKill();

            // Waits for the comment block to finish scaling out before the status block scales in,
            // so the two don't scale at the same time.
            yield return UiKitConfiguration.DoScaleOutTween(guestCommentBlock.transform, 0).WaitForCompletion();
            UiKitConfiguration.DoScaleInTween(guestStatusBlock.transform, 0);

            // The bar only animates upward. If the target is not above the current fill, it is set
            // directly and the level-up branch inside the completion callback is skipped.
            if (fillAmount > guestProgressBar.fillAmount)
            {
                guestProgressBar.DOFillAmount(fillAmount, 1f).OnComplete(() =>
                {
                    if (hasLeveledUp == true)
                    {
                        UiKitConfiguration.DoScaleInTween(guestLevelUp.transform, 0);
                        levelUpAudio.Play();
                        levelUpParticles.Play();
                        // Level is read again here, so the label shows the guest's level at the
                        // moment the one-second fill completes.
                        guestLevelText.text = string.Format("lvl. {0}", item.Guest.Level);
                    }
                });
            }
            else
            {
                guestProgressBar.fillAmount = fillAmount;
            }
        }

        public void OnDespawn ()
        {
            item = null;
            showed = false;

            // itemAvatarData is not cleared here, so the null check matters only if OnDespawn runs
            // before any Initialize.
            if (wasLoaded == true && itemAvatarData != null)
            {
                itemAvatarData.Unload();
            }
        }
    }
}
