/*
 * Drives the character's Animator by firing trigger parameters chosen per SaraAnimationType, and
 * shows or hides two props to match the pose. ShowAnimation first fires the optional reset
 * trigger, then the trigger mapped to the requested type. It then shows the ingredient bags only
 * for PoseWithIngredientsBox and the bowl only for PoseCooking, and hides both for every other
 * type.
 */
using System;
using Pelsara.Framework.Animations;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.Gameplay.Characters
{
    /// <summary>
    /// The required Animator is what the lazy Animator property fetches with GetComponent.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class SaraAnimator : MonoBehaviour
    {
        [FormerlySerializedAs("faceExpressionTriggerNeutral")]
        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerReset;


        [FormerlySerializedAs("faceExpressionTriggerNeutral")]
        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerNeutral;
        
        [FormerlySerializedAs("faceExpressionTriggerShocked")]
        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerShocked;

        [FormerlySerializedAs("faceExpressionTriggerTasty")]
        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerTasty;

        [FormerlySerializedAs("faceExpressionTriggerScrumptious")]
        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerScrumptious;

        [FormerlySerializedAs("faceExpressionTriggerToDieFor")]
        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerToDieFor;

        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerPointing;

        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerClapping;

        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerPoseNormal;

        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerPoseFunnyShocked;

        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerPoseWink;

        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerPoseWithIngredientsBox;

        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerPoseHappy;


        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerPoseCooking;


        [SerializeField, AnimatorParameter(AnimatorControllerParameterType.Trigger)]
        private string triggerPoseDayDreaming;

        /// <summary>
        /// SaraService reads this transform to report the mouth's world position.
        /// </summary>
        [SerializeField]
        private Transform mouthTransform;

        /// <summary>
        /// Active only during PoseWithIngredientsBox.
        /// </summary>
        [SerializeField]
        private GameObject ingredientBagsGameObject;

        /// <summary>
        /// Active only during PoseCooking.
        /// </summary>
        [SerializeField]
        private GameObject bowlGameObject;

        public Transform MouthTransform
        {
            get { return this.mouthTransform; }
        }

        private Animator animator;

        /// <summary>
        /// The Animator is fetched from this GameObject the first time it is needed while the cache
        /// is empty, and reused after that.
        /// </summary>
        private Animator Animator
        {
            get
            {
                if (this.animator.IsNull())
                {
                    this.animator = this.GetComponent<Animator>();
                }
                return this.animator;
            }
        }

        /// <summary>
        /// Maps each handled animation type to its inspector-assigned trigger name. A field left
        /// empty makes ShowAnimation fire only the reset trigger for that type.
        /// </summary>
        private string GetAnimationTrigger(SaraAnimationType expression)
        {
            switch (expression)
            {
                case SaraAnimationType.Neutral:
                    return this.triggerNeutral;
                case SaraAnimationType.Tasty:
                    return this.triggerTasty;
                case SaraAnimationType.Scrumptious:
                    return this.triggerScrumptious;
                case SaraAnimationType.ToDieFor:
                    return this.triggerToDieFor;
                case SaraAnimationType.Shocked:
                    return this.triggerShocked;
                case SaraAnimationType.Pointing:
                    return this.triggerPointing;
                case SaraAnimationType.Clapping:
                    return this.triggerClapping;
                case SaraAnimationType.PoseNormal:
                    return this.triggerPoseNormal;
                case SaraAnimationType.PoseFunnyShocked:
                    return this.triggerPoseFunnyShocked;
                case SaraAnimationType.PoseWink:
                    return this.triggerPoseWink;
                case SaraAnimationType.PoseWithIngredientsBox:
                    return this.triggerPoseWithIngredientsBox;
                case SaraAnimationType.PoseHappy:
                    return this.triggerPoseHappy;
                case SaraAnimationType.PoseCooking:
                    return this.triggerPoseCooking;
                case SaraAnimationType.PoseDayDreaming:
                    return this.triggerPoseDayDreaming;
                default:
                    // Any type not listed above, for example a newly added enum value, throws here
                    // before any prop is toggled.
                    throw new ArgumentOutOfRangeException("expression", expression, null);
            }
        }

        public void ShowAnimation(SaraAnimationType animationType)
        {
            if (!string.IsNullOrEmpty(this.triggerReset))
            {
                this.Animator.SetTrigger(this.triggerReset);
            }

            string animationTrigger = this.GetAnimationTrigger(animationType);
            // An empty trigger name is skipped, but the props below are still updated.
            if (!string.IsNullOrEmpty(animationTrigger))
                this.Animator.SetTrigger(animationTrigger);
            
            // Each call sets both props, so switching away from a pose hides its prop again.
            this.ingredientBagsGameObject.SetActive(animationType == SaraAnimationType.PoseWithIngredientsBox);
            this.bowlGameObject.SetActive(animationType == SaraAnimationType.PoseCooking);
        }
    }
}
