/*
 * Places a star marker at a fraction along a slider-style track and shows whether it is lit.
 * Initialize positions it, sets its colour at once and activates the object; later changes go
 * through StarActive, which animates with DOTween while playing and sets the colour directly in
 * the editor. Awake caches the RectTransform, but SetPosition fetches it itself if Initialize runs
 * before Awake.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Minigame
{
    [RequireComponent(typeof(RectTransform))]
    public class StarGUI : MonoBehaviour
    {
        [SerializeField]
        private Image starImage;

        private RectTransform rectTransform;
        private bool starActive;
        private float position;

        private void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
        }

        public float Position
        {
            get
            {
                return position;
            }
        }

        /// <summary>
        /// The colour is set without a tween and starActive is stored directly, so assigning the
        /// same value to StarActive afterwards does nothing.
        /// </summary>
        public void Initialize(bool active, float position, Slider.Direction direction)
        {
            starActive = active;
            SetPosition(position, direction);
            this.position = position;

            if (active)
            {
                starImage.color = Color.white;
            }
            else
            {
                starImage.color = new Color(1f, 1f, 1f, 0.5f);
            }

            gameObject.SetActive(true);
        }

        public bool StarActive
        {
            get
            {
                // A star counts as active only while its GameObject is also active, so a star that
                // was never initialized reads false.
                return starActive && gameObject.activeSelf;
            }

            set
            {
                // Only a real change starts the fade and punch.
                if (starActive != value)
                {
                    starActive = value;
                    UpdateStarActive(value);
                }
            }
        }

        private void UpdateStarActive(bool active)
        {
            if (active)
            {
                if (!Application.isPlaying)
                {
                    starImage.color = Color.white;
                }
                else
                {
                    // DOKill(true) first completes any running tween, so rapid toggles end at the
                    // right alpha and scale instead of stacking tweens.
                    starImage.DOKill(true);
                    starImage.DOFade(1f, 0.25f);

                    starImage.rectTransform.DOKill(true);
                    starImage.rectTransform.DOPunchScale(Vector3.one * 0.2f, 0.5f);
                }
            }
            else
            {
                if (!Application.isPlaying)
                {
                    starImage.color = new Color(1f, 1f, 1f, 0.5f);
                }
                else
                {
                    starImage.DOKill(true);
                    starImage.DOFade(0.5f, 0.25f);

                    starImage.rectTransform.DOKill(true);
                    // The negative punch briefly shrinks the star, mirroring the grow when it
                    // lights.
                    starImage.rectTransform.DOPunchScale(-Vector3.one * 0.2f, 0.5f);
                }
            }
        }

        /// <summary>
        /// Setting the min and max anchors to the same value pins the star to one point on the
        /// track; reversed directions mirror it, so 0.3 with RightToLeft anchors at x = 0.7. Only
        /// the axis for the given direction changes.
        /// </summary>
        private void SetPosition(float value, Slider.Direction direction)
        {
            if (rectTransform == null)
            {
                rectTransform = GetComponent<RectTransform>();
            }

            var anchorMax = rectTransform.anchorMax;
            var anchorMin = rectTransform.anchorMin;
            switch(direction)
            {
                case Slider.Direction.LeftToRight:
                    anchorMax.x = value;
                    anchorMin.x = value;
                    position = value;
                    break;
                case Slider.Direction.RightToLeft:
                    anchorMax.x = 1f - value;
                    anchorMin.x = 1f - value;
                    position = 1f - value;
                    break;
                case Slider.Direction.BottomToTop:
                    anchorMax.y = value;
                    anchorMin.y = value;
                    position = value;
                    break;
                case Slider.Direction.TopToBottom:
                    anchorMax.y = 1f - value;
                    anchorMin.y = 1f - value;
                    position = 1f - value;
                    break;
            }
            rectTransform.anchorMax = anchorMax;
            rectTransform.anchorMin = anchorMin;
        }
    }
}
