/*
 * A product cut in several steps while a shader highlights the cut line. Awake makes every child
 * renderer share one material, so shader values apply to the whole product, and a Routine swings
 * the highlighted width and colour along a sine curve. The controller reads CurrentWidthFraction
 * on a swipe, calls StopWidthRange and runs SliceEnumerator. SliceEnumerator animates the current
 * SliceStep, advances currentStepIndex and restarts the swing for the next step until
 * IsEntirelySliced returns true. OnSpawn and SetupFirstSlice reset the pose, line and index when a
 * pooled instance is reused.
 */
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Routines;
using Pelsara.Pooling;
using Pelsara.Jalribex.General;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Slicing
{
	public class Sliceable : MonoBehaviour, IHasActions, IOnSpawn
	{
		/// <summary>
		/// One action per slice step.
		/// </summary>
		public int ActionCount
		{
			get
			{
				return Steps.Count;
			}
		}

		public const string SHADER_POSITION_PROPERTY = "_Position";
		public const string SHADER_RANGE_PROPERTY = "_Range";
		public const string SHADER_COLOR_PROPERTY = "_Highlight";

		private readonly Color rightZoneColor = new Color (0.208f, 0.686f, 0.325f);
		private readonly Color transitionZoneColor = new Color (0.914f, 0.498f, 0.008f);
		private readonly Color wrongZoneColor = new Color (0.741f, 0.082f, 0.314f);
		
		[SerializeField]
		private List<SliceStep> steps = new List<SliceStep> ();

		public List<SliceStep> Steps
		{
			get
			{
				return steps;
			}
		}

		[SerializeField]
		private FloatRange sliceWidthRange = new FloatRange(0, 0.3f);

		public FloatRange SliceWidthRange
		{
			get { return sliceWidthRange; }
		}

		private float widthFrequency = 1;
		private float sinInputIncreasePerSecond = 1; // Should be widthFrequency * PI2.
		private const float PI2 = 6.2831855f;
		private float sinInput;

		private Material material;
		
		public void Awake ()
		{
			// The null check makes this setup run once per instance. Renderer.material returns a
			// per-instance copy, so all child renderers end up sharing a material owned by this
			// product only. At least one step is required, because steps[0] supplies the source
			// renderer.
			if (material == null) {
				Renderer firstRenderer = steps [0].GetComponent<Renderer> ();
				material = firstRenderer.material;
				Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer> ();
				foreach (Renderer renderer in renderers) {
					renderer.sharedMaterial = material;
				}
			}
			// This colour shows until the width swing starts.
			material.SetColor (SHADER_COLOR_PROPERTY, wrongZoneColor);
		}

		public void OnSpawn ()
		{
			HideSliceLine ();
			Restore ();
		}

		public void SetupFirstSlice ()
		{
			// Zeroing the phase makes CurrentWidthFraction start at 0.5.
			sinInput = 0;
			currentStepIndex = 0;
			SetSlicePosition ();
		}

		private void Restore ()
		{
			foreach (SliceStep step in steps) {
				step.Restore ();
			}
		}

		private void HideSliceLine ()
		{
			// Writes -1, while HideSlicePosition writes 2; both values go straight to the shader.
			material.SetFloat (SHADER_POSITION_PROPERTY, -1);
		}

		private void SetSlicePosition ()
		{
			material.SetFloat (SHADER_POSITION_PROPERTY, steps [currentStepIndex].SlicePosition);
		}

		private Routine widthRoutine;
		private int currentStepIndex;

		/// <summary>
		/// Starts a new Routine and overwrites widthRoutine, so callers stop the running routine
		/// first; Slicing calls StopWidthRange on a swipe. The frequency is in cycles per second: a
		/// frequency of 1 adds 2π of phase per second, one full sine period.
		/// </summary>
		public void StartWidthRange (float widthFrequency)
		{
			this.widthFrequency = widthFrequency;
			this.sinInputIncreasePerSecond = widthFrequency * PI2;
			widthRoutine = Routine.Start (WidthRangeEnumerator ());
		}

		private IEnumerator WidthRangeEnumerator ()
		{
			sinInput = 0;
			while (true) {
				// Change width fraction.
				sinInput += sinInputIncreasePerSecond * Time.deltaTime;
				// Wrapping keeps the phase in 0..2π; the sine is periodic, so the width is
				// unaffected.
				if (sinInput > PI2) {
					sinInput -= PI2;
				}
				float t = CurrentWidthFraction;
				// With the default range of 0..0.3, t = 0.5 gives a width of 0.15.
				float currentWidth = Mathf.Lerp (sliceWidthRange.Min, sliceWidthRange.Max, t);

				material.SetFloat (SHADER_RANGE_PROPERTY, currentWidth);

				// Change color.
				Color newColor = Color.white;
				// At or below 0.5 the colour blends from the right-zone colour to the transition
				// colour, and above 0.5 from the transition colour to the wrong-zone colour. For
				// example, t = 0.25 lands halfway between the right and transition colours, and t
				// = 1 gives the full wrong-zone colour.
				if (t > 0.5f) {
					newColor = Color.Lerp (transitionZoneColor, wrongZoneColor, (t - 0.5f) * 2);
				} else {
					newColor = Color.Lerp (rightZoneColor, transitionZoneColor, t * 2);
				}
				material.SetColor (SHADER_COLOR_PROPERTY, newColor);

				yield return null;
			}
		}

		public void StopWidthRange ()
		{
			if (widthRoutine != null) {
				widthRoutine.Stop ();
				widthRoutine = null;
			}
		}

		/// <summary>
		/// Maps the sine into 0..1: sinInput 0 gives 0.5, π/2 gives 1 and 3π/2 gives 0. Slicing
		/// scores lower values higher.
		/// </summary>
		public float CurrentWidthFraction
		{
			get
			{
				return (Mathf.Sin (sinInput) + 1.0f) * 0.5f;
			}
		}

		/// <summary>
		/// Expects the width routine to be stopped already. The index advances only after the
		/// step's tween finishes, so GetKnifeTransform still returns the step being cut while it
		/// animates. After the last step, no position is set and no routine restarts.
		/// </summary>
		public IEnumerator SliceEnumerator ()
		{
			HideSlicePosition ();
			yield return steps [currentStepIndex].SliceEnumerator ();
			currentStepIndex ++;
			if (!IsEntirelySliced ()) {
				SetSlicePosition ();
				StartWidthRange (widthFrequency);
			}
		}

		private void HideSlicePosition ()
		{
			material.SetFloat (SHADER_POSITION_PROPERTY, 2);
		}

		public bool IsEntirelySliced ()
		{
			// Uses equality, so the index must advance one step at a time; for example, 3 steps
			// are done once the index reaches 3.
			return currentStepIndex == steps.Count;
		}

		public Transform GetKnifeTransform ()
		{
			// Valid only while the product is not entirely sliced; at index == Count the list
			// access is out of range.
			return steps [currentStepIndex].KnifeSliceTransform;
		}
	}
}
