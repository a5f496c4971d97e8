/*
 * Plays one rolling-pin pass. Awake puts a pin instance under rollingPinPosition and hides it. The
 * Roll coroutine shows the pin, tweens it from startPinPosition to endPinPosition and back, and
 * returns only after the return tween ends. The two tweens are chained through OnComplete
 * callbacks, RolledForward and then RolledBackward, and the shared rolling flag tells the
 * coroutine that the pass is over. A pooled flour cloud rides along with the pin and is left in
 * the parent's space when the pin hides.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Audio;
using Pelsara.Pooling;

namespace Pelsara.Jalribex.Gameplay.Minigames.Rolling
{
    public class RollingPinMovement : MonoBehaviour
    {
		/// <summary>
		/// The duration is split evenly between the two tweens, so the default of 1 gives 0.5 s
		/// forward and 0.5 s back.
		/// </summary>
		[SerializeField, Tooltip("Total duration of rolling in seconds")]
        private float totalDuration = 1;
        [SerializeField]
        private Transform rollingPinPosition = null;
        [SerializeField]
        private Transform startPinPosition = null;
        [SerializeField]
        private Transform endPinPosition = null;
        [SerializeField]
        private PrefabSpawner rollingPinPrefabSpawner = null;
		[SerializeField]
		private ParticleSystem flourCloudPrefab;

		[SerializeField]
		private float removeFlourCloudAfter = 5;

		[SerializeField]
        private AudioItemReference rollAudio = null;

		private bool rolling = false;

        private GameObject particleCloudSystem = null;

        public float TotalDuration { get { return totalDuration; } }

        void Awake()
        {
			// With worldPositionStays false, the instance keeps its own local pose under
			// rollingPinPosition.
			GameObject prefabGO = rollingPinPrefabSpawner.Instantiate();
			prefabGO.transform.SetParent(rollingPinPosition, false);
			rollingPinPosition.gameObject.SetActive(false);
        }

        /// <summary>
        /// Callers yield on this to wait for the whole pass. The angle is negated and turns this
        /// object about Y, so the same start-to-end path can run in any direction; for example, an
        /// angle of 90 gives a local Y rotation of -90°.
        /// </summary>
        public IEnumerator Roll(float angle)
        {
			transform.localRotation = Quaternion.Euler(0, -angle, 0);
			rollingPinPosition.localPosition = startPinPosition.localPosition;
			rollingPinPosition.gameObject.SetActive(true);
			rollingPinPosition.DOLocalMove(endPinPosition.localPosition, totalDuration * 0.5f).SetEase(Ease.InOutCubic).OnComplete(RolledForward);
            rolling = true;

			particleCloudSystem = SimplePool.Spawn(flourCloudPrefab.gameObject, Vector3.zero, default(Quaternion), removeFlourCloudAfter);
			particleCloudSystem.transform.SetParent(rollingPinPosition.transform, false);

			rollAudio.Play();

			// Only RolledBackward clears this flag, so the loop spans both tweens.
			while (rolling)
			{
				yield return null;
			}

			// With worldPositionStays true, the cloud stays where it is when the pin is
			// deactivated on the next line.
			particleCloudSystem.transform.SetParent(transform.parent, true);
			rollingPinPosition.gameObject.SetActive(false);
        }

        /// <summary>
        /// Second half of the pass: plays the roll sound again and tweens back to the start point
        /// over the other half of totalDuration.
        /// </summary>
        private void RolledForward()
        {
            rollAudio.Play();
			rollingPinPosition.DOLocalMove(startPinPosition.localPosition, totalDuration * 0.5f).SetEase(Ease.InOutCubic).OnComplete(RolledBackward);
        }

        private void RolledBackward()
        {
            rolling = false;
        }

		void OnDestroy()
		{
			// Counterpart to the Instantiate call in Awake.
			rollingPinPrefabSpawner.Remove();
		}
    }
}
