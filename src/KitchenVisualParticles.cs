/*
 * Plays a list of particle systems one after another after a short delay, then destroys its own
 * GameObject.
 */
using Pelsara.Framework.Routines;
using System.Collections;
using UnityEngine;

public class KitchenVisualParticles : MonoBehaviour
{
	[SerializeField]
	private ParticleSystem[] particleSystemList;

	private Renderer particleRenderer;

	private float waitTime= 0.5f;

	private float particleTime = 3f;

	private float destroyTime = 2f;

	public void StartParticleEffect()
	{
		Routine.Start(StartEffect());
	}

	public IEnumerator StartEffect()
	{
		yield return new WaitForSeconds(waitTime);
		for (int i = 0; i < particleSystemList.Length; i++)
		{
			yield return ParticleCicle(particleSystemList[i]);
		}
		yield return DestroyParticles();
	}

	public IEnumerator ParticleCicle(ParticleSystem particles)
	{
		particles.Play();
		// For example, a system with a 1-second duration waits 2 seconds (3 - 1), and one longer
		// than 3 seconds waits 0.
		float timeToWait = particleTime - particles.main.duration;

		yield return new WaitForSeconds(Mathf.Max(timeToWait, 0));

		ParticleSystem.MainModule mainModule = particles.main;
		// Looping is turned off only after the wait, so a looping system repeats until then and
		// then finishes its current cycle.
		mainModule.loop = false;
	}

	private IEnumerator DestroyParticles()
	{
		// Destruction waits 5 seconds (3 + 2) after the last system so its particles can die out.
		yield return new WaitForSeconds(particleTime + destroyTime);
		Destroy(gameObject);
	}
}
