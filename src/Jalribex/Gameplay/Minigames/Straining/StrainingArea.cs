/*
 * Holds the straining scene's colander transform, its touch plane and its enter and exit clips,
 * and is found by its location ID. Awake hides the colander and touch plane until the minigame
 * calls SetActive(true). RetargetCollanderPosition maps an input x beyond the movement range into
 * a smaller elastic band along a curve, and GetCollanderRotationFromSpeed turns colander speed
 * into a clamped tilt angle. The enter and exit enumerators share one Animation component and wait
 * the length of the clip they set.
 */
using System.Collections;
using Pelsara.Framework.Attributes;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.General;
using UnityEngine;
namespace Pelsara.Jalribex.Gameplay.Minigames.Straining
{
    public class StrainingArea : LocationReporter<StrainingArea>
    {
        public override LocationID LocationID => LocationID.StrainingLocationIDs.StrainingArea;
        protected override StrainingArea Component => this;
        [ SerializeField ] private Transform animationTransform = default;
        [ SerializeField ] private Animation enterExitAnimation = default;
        [ SerializeField ] private AnimationClip enterClip = default;
        [ SerializeField ] private AnimationClip exitClip = default;
        [ SerializeField ] private MeshCollider touchPlane = default;
        /// <summary>
        /// Free movement band in local x; side thresholds in the minigame are taken from this
        /// range.
        /// </summary>
        [ SerializeField ] private FloatRange transformMovementRange = new FloatRange(-0.098f, 0.098f);
        /// <summary>
        /// Outer limits the colander can be pulled to past the movement range.
        /// </summary>
        [ SerializeField ] private FloatRange transformElasticRange = new FloatRange(-0.15f, 0.15f);
        /// <summary>
        /// Input distance at which the elastic pull reaches its full extent.
        /// </summary>
        [ SerializeField ] private FloatRange transformInputRange = new FloatRange(-1.0f, 1.0f);
        [ SerializeField ] private AnimationCurve elasticityCurve = AnimationCurve.Linear(0, 0, 1, 1);
        [ SerializeField ] private FloatRange collanderRotationRange = new FloatRange(-45.0f, 45.0f);
        [ SerializeField ] private float collanderSpeedToRotationFactor = 50.0f;
        public Transform AnimationTransform => animationTransform;
        public FloatRange TransformMovementRange => transformMovementRange;
        public void SetActive(bool value)
        {
            animationTransform.gameObject.SetActive(value);
            touchPlane.gameObject.SetActive(value);
        }
        protected override void Awake()
        {
            base.Awake();
            SetActive(false);
        }
        /// <summary>
        /// Waits the clip's length, so the caller resumes when the clip would end at normal speed.
        /// </summary>
        public IEnumerator PlayEnterAnimation()
        {
            enterExitAnimation.clip = enterClip;
            enterExitAnimation.Play();
            yield return new WaitForSeconds(enterClip.length);
        }
        public IEnumerator PlayExitAnimation()
        {
            enterExitAnimation.clip = exitClip;
            enterExitAnimation.Play();
            yield return new WaitForSeconds(exitClip.length);
        }
        /// <summary>
        /// Inside the movement range x is returned unchanged. Past it, the overshoot as a share of
        /// the gap to the input range is fed through the curve and scaled into the elastic band.
        /// With defaults and x = -0.5: factor (-0.098 + 0.5) / (-0.098 + 1) ≈ 0.446, the linear
        /// curve keeps it, result -0.098 - 0.052 × 0.446 ≈ -0.121; at -1 or beyond the factor
        /// clamps to 1 and gives -0.15.
        /// </summary>
        public Vector3 RetargetCollanderPosition(Vector3 localPosition)
        {
            float position = localPosition.x;
            float retargetedPosition = position;
            if (position < TransformMovementRange.Min)
            {
                float positionInputFactor = Mathf.Clamp01((TransformMovementRange.Min - position) / (TransformMovementRange.Min - transformInputRange.Min));
                float inputElasticity = elasticityCurve.Evaluate(positionInputFactor);
                retargetedPosition = TransformMovementRange.Min - (TransformMovementRange.Min - transformElasticRange.Min) * inputElasticity;
            }
            if (position > TransformMovementRange.Max)
            {
                float positionInputFactor = Mathf.Clamp01((position - TransformMovementRange.Max) / (transformInputRange.Max - TransformMovementRange.Max));
                float inputElasticity = elasticityCurve.Evaluate(positionInputFactor);
                retargetedPosition = TransformMovementRange.Max + (transformElasticRange.Max - TransformMovementRange.Max) * inputElasticity;
            }
            localPosition.x = retargetedPosition;
            return localPosition;
        }
        /// <summary>
        /// Speed is negated and scaled by 50 by default, so 0.5 gives -25 degrees, while 1 gives
        /// -50, clamped to -45.
        /// </summary>
        public float GetCollanderRotationFromSpeed(float collanderSpeed)
        {
            return collanderRotationRange.Clamp(-collanderSpeed * collanderSpeedToRotationFactor);
        }
    }
}
