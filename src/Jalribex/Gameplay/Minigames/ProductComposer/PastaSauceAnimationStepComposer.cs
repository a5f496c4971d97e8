/*
 * Plays its animation from the start, then after blendDelay seconds tweens every listed material
 * float property from 0 to 1 over blendtime seconds. Reset puts all the properties back to 0. The
 * step ends when the animation stops playing, not when the blend finishes.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public class PastaSauceAnimationStepComposer : AnimationStepComposer
    {
        [SerializeField]
        private float blendtime = 1.0f;

        [SerializeField]
        private float blendDelay = 0.5f;

        [SerializeField]
        private List<MaterialFloatProperty> materialFloatProperties = new List<MaterialFloatProperty>();

        public override void Reset(bool ignoreAlternateLeftRight)
        {
            base.Reset(ignoreAlternateLeftRight);

            SetMaterialFloatProperties(0);
        }

        protected override IEnumerator ExecuteStepEnumerator()
        {
            // Rewinding first makes a repeated step start from the first frame rather than where
            // the last run stopped.
            animation.Rewind();
            animation.Play();

            // The tween is not waited on. With the defaults it ends 1.5 s after the start, so if
            // the animation is shorter, the blend keeps running after the step completes.
            DOTween.To(SetMaterialFloatProperties, 0, 1, blendtime).SetDelay(blendDelay);

            while (animation.isPlaying)
            {
                yield return null;
            }
        }

        private void SetMaterialFloatProperties(float value)
        {
            for (int i = 0; i < materialFloatProperties.Count; i++)
            {
                materialFloatProperties[i].SetFloat(value);
            }
        }
    }
}
