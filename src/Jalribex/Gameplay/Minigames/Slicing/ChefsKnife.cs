/*
 * A pooled knife that plays a slice animation and, at the animation's contact moment, runs a
 * caller's callback and a particle burst. On spawn it pools a generic particle instance under
 * itself and freezes the animation on its first frame. SetParticlesOverride can add a second
 * pooled system that replaces the generic one for bursts until it is cleared. OnDespawn returns
 * both particle instances to the pool. PlaySliceAnimation stores the callback that OnSliceDown
 * later fires, so the most recently stored callback is the one that runs.
 */
using System;
using Pelsara.Framework.Attributes;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Slicing
{
	public class ChefsKnife : MonoBehaviour, IOnSpawn, IOnDespawn
	{
		[SerializeField]
		[HelpBox ("The animation should call 'OnSliceDown' as an animation event.")]
		private new Animation animation;

		/// <summary>
		/// Play, rewinding to time 0, Sample and Stop together pose the knife at the clip's first
		/// frame without leaving the clip running.
		/// </summary>
		public void OnSpawn ()
		{
            GameObject particlesGO = SimplePool.Spawn(genericParticles, transform);
            genericParticlesInstance = particlesGO.GetComponent<ParticleSystem>();

			animation.Play ();
			animation [animation.clip.name].time = 0;
			animation.Sample ();
			animation.Stop ();
		}

		[SerializeField]
		private GameObject genericParticles;
		private ParticleSystem genericParticlesInstance;

		private ParticleSystem particlesOverrideInstance;

		/// <summary>
		/// Any earlier override is despawned first, so at most one override is alive. Passing null
		/// only clears it, and bursts fall back to the generic system.
		/// </summary>
		public void SetParticlesOverride (GameObject particlesOverride)
		{
			DespawnParticlesOverride ();
			if (particlesOverride != null) {
                GameObject particlesGO = SimplePool.Spawn(particlesOverride, transform);
                particlesOverrideInstance = particlesGO.GetComponent<ParticleSystem>();
			}
		}

		private Action sliceDownCallback;

		/// <summary>
		/// This routine will trigger an animation. When reaching the point where the cutting board is set downwards,
		/// it will trigger the 'OnSliceDown' to be played and call the callback.
		/// </summary>
		/// <param name="sliceDownCallback">Custom code.</param>
		public void PlaySliceAnimation (Action sliceDownCallback)
		{
			// Without an animation no event can fire, so the callback is not stored.
			if (animation == null) {
				return;
			}
			this.sliceDownCallback = sliceDownCallback;
			// StopAll stops every other clip on this Animation before the default clip plays.
			animation.Play (PlayMode.StopAll);
		}

		/// <summary>
		/// Reached through the animation event rather than from code. The callback runs before the
		/// particles start.
		/// </summary>
		private void OnSliceDown ()
		{
			if (sliceDownCallback != null) {
				sliceDownCallback.Invoke ();
			}
			PlayParticles ();
		}

		private void PlayParticles ()
		{
			// The override, when set, takes precedence over the generic instance spawned in
			// OnSpawn.
			ParticleSystem system = genericParticlesInstance;
			if (particlesOverrideInstance != null) {
				system = particlesOverrideInstance;
			}
			// Reset clears the previous burst, so each slice starts the effect from the beginning.
			system.Reset ();
			system.Play ();
		}

		public void OnDespawn ()
		{
			SimplePool.Despawn (genericParticlesInstance.gameObject);
			DespawnParticlesOverride ();
		}

		private void DespawnParticlesOverride ()
		{
			if (particlesOverrideInstance == null) {
				return;
			}
			SimplePool.Despawn (particlesOverrideInstance.gameObject);
			particlesOverrideInstance = null;
		}

		public void StopAnimations ()
		{
			animation.Stop ();
		}
	}
}
