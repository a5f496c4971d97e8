/*
 * Drives the strained product's look: a bool animator parameter switches the straining animation
 * on, a float parameter follows how hard the colander moves, and an array of particle systems is
 * started, reset, or has its emission rate read from a curve of progress. AddContentsEnumerator
 * starts everything and then holds the caller for addContentsDuration seconds. SetMovementStrength
 * and SetProgress are called each frame while the game runs. OnSpawn and OnDespawn, from the
 * pooling interfaces, both call Reset so a pooled instance starts and leaves with the animation
 * off and its particles cleared.
 */
using System.Collections;
using Pelsara.Framework.Animations;
using Pelsara.Pooling;
using UnityEngine;
namespace Pelsara.Jalribex.Gameplay.Minigames.Straining
{
    public class Strainable : MonoBehaviour, IOnSpawn, IOnDespawn
    {
        [ SerializeField ] private Animator strainingAnimator = default;
        [ SerializeField ] private ParticleSystem[] particleSystems = default;
        [ SerializeField ] private AnimationCurve particleEmissionCurve = default;
        [ SerializeField, AnimatorParameter(AnimatorControllerParameterType.Bool) ]
        private string activationParameter = "Active";
        [ SerializeField, AnimatorParameter(AnimatorControllerParameterType.Float) ]
        private string movementStrengthParameter = "MovementStrength";
        [ SerializeField ] private float addContentsDuration = 1.0f;
        /// <summary>
        /// Turns the animation on and plays every particle system before the wait, so the caller's
        /// yield covers the visible pouring time.
        /// </summary>
        public IEnumerator AddContentsEnumerator()
        {
            strainingAnimator.SetBool(activationParameter, true);
            if (particleSystems != null)
            {
                for (int particleSystemIndex = 0; particleSystemIndex < particleSystems.Length; particleSystemIndex++)
                {
                    particleSystems[ particleSystemIndex ].Play();
                }
            }
            yield return new WaitForSeconds(addContentsDuration);
        }
        /// <summary>
        /// Particles are reset here but the activation bool is left on, so the animator keeps its
        /// current state while the effects clear.
        /// </summary>
        public void StopParticles()
        {
            if (particleSystems != null)
            {
                for (int particleSystemIndex = 0; particleSystemIndex < particleSystems.Length; particleSystemIndex++)
                {
                    particleSystems[ particleSystemIndex ].Reset();
                }
            }
        }
        /// <summary>
        /// Unity also calls a public Reset on a MonoBehaviour in the editor when the component is
        /// added or reset.
        /// </summary>
        public void Reset()
        {
            strainingAnimator.SetBool(activationParameter, false);
            if (particleSystems != null)
            {
                for (int particleSystemIndex = 0; particleSystemIndex < particleSystems.Length; particleSystemIndex++)
                {
                    particleSystems[ particleSystemIndex ].Reset();
                }
            }
        }
        public void SetMovementStrength(float strength)
        {
            strainingAnimator.SetFloat(movementStrengthParameter, strength);
        }
        /// <summary>
        /// Every system gets the same rate: the curve value at progress, so with a linear 0 to 1
        /// curve, progress 0.5 gives rate 0.5.
        /// </summary>
        public void SetProgress(float progress)
        {
            if (particleSystems != null)
            {
                for (int particleSystemIndex = 0; particleSystemIndex < particleSystems.Length; particleSystemIndex++)
                {
                    particleSystems[ particleSystemIndex ].SetEmissionRate(particleEmissionCurve.Evaluate(progress));
                }
            }
        }
        public void OnSpawn()
        {
            Reset();
        }
        public void OnDespawn()
        {
            Reset();
        }
    }
}
