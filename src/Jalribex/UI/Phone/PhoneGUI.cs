/*
 * Slides the phone panel between two anchored positions and keeps its list of recipe steps in step
 * with the running recipes. Every frame, Update first rebuilds the list when ListedStepsChanged
 * finds a step added or gone. Then, while the phone is hidden and auto slide is on, it shows the
 * phone when a step turns ready that was not ready before. Show and Hide do nothing while locked,
 * and Show rebuilds the list before sliding in. Slide keeps at most one tween, and IsVisible and
 * WaitForVisible wait for that tween to end.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.UI.Phone.Notification;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Phone
{
    /// <summary>
    /// The phone at the side of the screen: it slides in with the running recipes' steps and the
    /// notifications, and out again. With auto slide on it comes in by itself when a step becomes
    /// ready to play; locked, it stays where it is.
    /// </summary>
    public class PhoneGUI : SingletonBehaviour<PhoneGUI>
    {
        [SerializeField]
        private RectTransform phone;

        [SerializeField]
        private Vector2 shownPosition;

        [SerializeField]
        private Vector2 hiddenPosition;

        [SerializeField]
        private float slideDuration = 0.3f;

        [SerializeField]
        private PhoneRecipeStepGUIs phoneRecipeStepGuis;

        /// <summary>
        /// Where the phone is headed; it is set as soon as Show or Hide runs, while IsVisible also
        /// waits for the slide.
        /// </summary>
        private bool shown;
        private bool locked;
        private bool autoSlideOpen = true;
        private Tween slideTween;
        /// <summary>
        /// Ready steps seen on the last frame that reached the auto slide check; a ready step not
        /// in it counts as newly ready.
        /// </summary>
        private readonly List<RecipeStep> readySteps = new List<RecipeStep>();

        public PhoneRecipeStepGUIs PhoneRecipeStepGuis { get { return phoneRecipeStepGuis; } }

        public bool IsShown { get { return shown; } }

        public bool IsVisible
        {
            // False while a slide tween is still active, so after an animated Show it turns true
            // only when the phone has arrived.
            get { return shown && (slideTween == null || !slideTween.IsActive()); }
        }

        public void Show(bool animated = true)
        {
            // A locked phone ignores Show entirely, and the shown flag stays as it was.
            if (locked)
            {
                return;
            }
            shown = true;
            Refresh();
            Slide(shownPosition, animated);
        }

        public void Hide(bool animated = true)
        {
            if (locked)
            {
                return;
            }
            shown = false;
            Slide(hiddenPosition, animated);
        }

        public void SetLock(bool isLocked)
        {
            locked = isLocked;
        }

        public void SetAutoSlideOpen(bool autoSlide)
        {
            autoSlideOpen = autoSlide;
        }

        public void ShowFloatingNotifications(bool show)
        {
            PhoneActionCenter.Instance.ShowFloatingNotifications(show);
        }

        /// <summary>
        /// Coroutine that yields one frame at a time until IsVisible holds.
        /// </summary>
        public IEnumerator WaitForVisible()
        {
            while (!IsVisible)
            {
                yield return null;
            }
        }

        /// <summary>
        /// Lists the steps of the running recipes that are shown to the player.
        /// </summary>
        public void Refresh()
        {
            phoneRecipeStepGuis.Clear();
            var steps = new List<RecipeStep>();
            foreach (RecipeController recipe in RecipeService.Instance.RunningRecipes)
            {
                steps.AddRange(recipe.AvailableRecipeSteps);
            }
            phoneRecipeStepGuis.Populate(steps);
        }

        private void Update()
        {
            if (RecipeService.Instance != null && ListedStepsChanged())
            {
                Refresh();
            }
            // The list is kept current even while the phone is shown; only the auto slide stops
            // here.
            if (!autoSlideOpen || shown || RecipeService.Instance == null)
            {
                return;
            }

            bool newReadyStep = false;
            var nowReady = new List<RecipeStep>();
            foreach (RecipeController recipe in RecipeService.Instance.RunningRecipes)
            {
                foreach (RecipeStep step in recipe.AvailableRecipeSteps)
                {
                    // A step counts as ready when its state says so or its timer has run out.
                    bool ready = step.State == RecipeStepState.Ready || step.IsTimerComplete;
                    if (ready)
                    {
                        nowReady.Add(step);
                        // Any ready step missing from the previous set means a new one.
                        newReadyStep |= !readySteps.Contains(step);
                    }
                }
            }
            // Replaced on each pass, so a step that stays ready triggers Show only once, while one
            // that leaves and comes back triggers it again.
            readySteps.Clear();
            readySteps.AddRange(nowReady);
            if (newReadyStep)
            {
                Show();
            }
        }

        // The list follows the running recipes' steps from the start (a step played leaves it, the steps it readied join it).
        private bool ListedStepsChanged()
        {
            int count = 0;
            foreach (RecipeController recipe in RecipeService.Instance.RunningRecipes)
            {
                foreach (RecipeStep step in recipe.AvailableRecipeSteps)
                {
                    // The first available step without an entry settles it at once.
                    if (!phoneRecipeStepGuis.Items.ContainsKey(step))
                    {
                        return true;
                    }
                    count++;
                }
            }
            // Every available step has an entry, so a differing count means there are entries for
            // steps that are gone: with A and B listed and only A available, 1 differs from 2.
            return count != phoneRecipeStepGuis.Count;
        }

        private void Slide(Vector2 position, bool animated)
        {
            if (slideTween != null)
            {
                // Killing the running slide first keeps two tweens from moving the phone at once
                // when Show and Hide follow quickly.
                slideTween.Kill();
                slideTween = null;
            }
            if (animated)
            {
                slideTween = phone.DOAnchorPos(position, slideDuration).SetEase(Ease.OutCubic);
            }
            else
            {
                // No tween is left, so IsVisible follows the shown flag right away.
                phone.anchoredPosition = position;
            }
        }
    }
}
