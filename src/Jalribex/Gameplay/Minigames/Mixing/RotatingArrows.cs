/*
 * Drives a pooled ring of arrow images that spins around its local Y axis at a set speed, fades in
 * and out with DOTween, and tints itself from red through orange and yellow to green as a speed
 * difference shrinks. Show and Hide share the two tween fields, so starting one always kills the
 * other first. The alpha from the fades is remembered, so later tints keep the current fade level.
 * SetTargetSpeed sets both the spin rate and the mirrored direction.
 */
using DG.Tweening;
using Pelsara.Pooling;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Minigames.Mixing
{
    public class RotatingArrows : MonoBehaviour, IOnSpawn
    {
        [SerializeField] private Image[] arrowImages;

        private Vector3 scaleRight;
        private Vector3 scaleLeft;
        
        private float rotationSpeed = 0;
        private float fadeAlpha = 0;

        private Tween showTween = null;
        private Tween hideTween = null;

        private void Awake()
        {
            // The scale set up in the scene counts as the clockwise pose; the mirror is derived
            // from it, so scaling the transform elsewhere before Awake changes both poses.
            scaleRight = transform.localScale;
            scaleLeft = new Vector3(scaleRight.x, scaleRight.y, -scaleRight.z);
        }

        public Tween Show()
        {
            // An empty sequence is returned so callers can still chain or wait on the result. This
            // also covers a fade-in that is already running.
            if (gameObject.activeSelf && hideTween == null)
            {
                // The arrow is already active and visible, no need to do anything!
                return DOTween.Sequence();
            }

            // Killing first stops a running hide from deactivating the object through its
            // OnComplete after this show starts.
            KillTweens();
            gameObject.SetActive(true);
            
            // Fades every arrow's alpha from 0 to 0.8 over half a second through SetFadeAlpha.
            showTween = DOTween.To(SetFadeAlpha, 0, 0.8f, 0.5f);
            
            return showTween;
        }

        public Tween Hide()
        {
            if (!gameObject.activeSelf && showTween == null)
            {
                // The arrow is already inactive and is currently not fading in, no need to do anything!
                return DOTween.Sequence();
            }

            KillTweens();

            // The object is only deactivated once the fade-out completes. Killing this tween
            // through Show skips that callback.
            hideTween = DOTween.To(SetFadeAlpha, 0.8f, 0f, 0.5f).OnComplete(() => gameObject.SetActive(false));
            return hideTween;
        }

        private void KillTweens()
        {
            if (hideTween != null)
            {
                hideTween.Kill();
                hideTween = null;
            }

            if (showTween != null)
            {
                showTween.Kill();
                showTween = null;
            }
        }

        private void SetFadeAlpha(float value)
        {
            // Stored so UpdateColorBasedOnSpeed can rebuild colours without undoing a fade in
            // progress.
            fadeAlpha = value;
            for (int i = 0; i < arrowImages.Length; i++)
            {
                var color = arrowImages[i].color;
                color.a = value;
                arrowImages[i].color = color;
            }
        }

        private static Color ColorLerp(Color from, Color to, float currentDistance, float fromDistance, float toDistance)
        {
            // Maps currentDistance onto 0..1 between the two distances. For example, from 10 to
            // 7.5 with current 9 gives (9-10)/(7.5-10) = 0.4. Color.Lerp clamps the factor, so
            // values past either end give the end colour.
            return Color.Lerp(from, to, (currentDistance - fromDistance) / (toDistance - fromDistance));
        }

        public void UpdateColorBasedOnSpeed(float goodSpeedDifference, float greatSpeedDifference, float perfectSpeedDifference, float distance)
        {
            distance = Mathf.Abs(distance);
            Color color;
            var green = Color.green;
            var red = Color.red;
            var yellow = Color.yellow;
            var orange = Color.Lerp(red, yellow, 0.5f);

            // Band edges sit halfway between the thresholds, which assumes good > great > perfect.
            // With good 10, great 5 and perfect 2 they are 7.5, 3.5 and 1. A distance of 9 is then
            // 40% of the way from red to orange. A distance above 10 stays plain red, and one at
            // or below 1 is fully green.
            var redToOrangeDifference = (goodSpeedDifference + greatSpeedDifference) / 2;
            var orangeToYellowDifference = (greatSpeedDifference + perfectSpeedDifference) / 2;
            var yellowToGreenDifference = perfectSpeedDifference / 2;

            if (distance <= goodSpeedDifference && distance > redToOrangeDifference)
            {
                color = ColorLerp(red, orange, distance, goodSpeedDifference, redToOrangeDifference);
            }
            else if (distance <= redToOrangeDifference && distance > orangeToYellowDifference)
            {
                color = ColorLerp(orange, yellow, distance, redToOrangeDifference, orangeToYellowDifference);
            }
            else if (distance <= orangeToYellowDifference)
            {
                color = ColorLerp(yellow, green, distance, orangeToYellowDifference, yellowToGreenDifference);
            }
            else
            {
                color = red;
            }

            // The tint replaces the whole colour, so the current fade alpha is put back on top.
            color.a = fadeAlpha;
            for (int i = 0; i < arrowImages.Length; i++)
            {
                arrowImages[i].color = color;
            }
        }

        public void SetTargetSpeed(float speed)
        {
            rotationSpeed = speed;
            // The mirror has to follow the sign of the speed, so both are always set together.
            SetStirringArrowDirection();
        }

        private void Update()
        {
            Vector3 currentRotationAngle = transform.localRotation.eulerAngles;

            // A positive speed lowers the Y angle each frame by speed × deltaTime degrees. The
            // rotation is rebuilt from Y alone, so any X or Z tilt on the local rotation is
            // cleared.
            float curAngle = currentRotationAngle.y - rotationSpeed * Time.deltaTime;

            transform.localRotation = Quaternion.Euler(0, curAngle, 0);
        }

        private void SetStirringArrowDirection()
        {
            if (ShouldStirRight())
            {
                transform.localScale = scaleRight;
            }
            else
            {
                transform.localScale = scaleLeft;
            }
        }

        private bool ShouldStirRight()
        {
            // A negative speed selects the unmirrored scale captured in Awake.
            return rotationSpeed < 0;
        }

        public void OnSpawn()
        {
            // Each instance taken from the pool starts hidden until Show fades it in.
            gameObject.SetActive(false);
        }
    }
}
