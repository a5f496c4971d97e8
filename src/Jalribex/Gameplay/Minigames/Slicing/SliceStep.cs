/*
 * One segment of a sliceable product. It records its local pose in Awake so that Restore can put a
 * pooled product back together. SliceEnumerator animates the segment moving away from the cut.
 * Each step also carries the shader cut position and the transform the knife snaps to for this
 * cut.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Slicing
{
	[Serializable]
	public class SliceStep : MonoBehaviour
	{
		[SerializeField]
		private float slicePosition;

		public float SlicePosition
		{
			get
			{
				return slicePosition;
			}
		}

		[SerializeField]
		private Transform knifeSliceTransform;

		public Transform KnifeSliceTransform
		{
			get
			{
				return knifeSliceTransform;
			}
		}

		private Vector3 originalLocalPosition;
		private Quaternion originalLocalRotation;

		void Awake ()
		{
			originalLocalPosition = transform.localPosition;
			originalLocalRotation = transform.localRotation;
		}

		public void Restore ()
		{
			transform.localPosition = originalLocalPosition;
			transform.localRotation = originalLocalRotation;
		}

		/// <summary>
		/// Both tweens last 0.5 s and start from the recorded pose. Only the rotation, 30° about
		/// local Z, is awaited; that also covers the 0.02-unit shift to the left because both
		/// tweens share a duration.
		/// </summary>
		public IEnumerator SliceEnumerator ()
		{
			transform.DOLocalMove (originalLocalPosition + Vector3.left * 0.02f, 0.5f);
			yield return transform.DOLocalRotateQuaternion (originalLocalRotation * Quaternion.Euler (0, 0, 30), 0.5f).WaitForCompletionEnumerator ();
		}
	}
}
