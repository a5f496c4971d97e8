/*
 * Base class for processor equipment that holds a liquid, has a lid and blades, and fades in a
 * processed mass as it runs. StartDevice shows the processed content and places its top joint just
 * above the container's full level before handing over to the base device routine. The
 * SetProgression override raises the processed material's opacity, turns the blades, and hides the
 * raw contents and liquid once progress completes. SetProcesssedMaterial has to supply the
 * material for the opacity and StopDevice steps, and ResetContents hides the processed content
 * again.
 */
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Timers;
using UnityEngine;
using DG.Tweening;
using System.Collections;
using Pelsara.Jalribex.Audio;

namespace Pelsara.Jalribex.Gameplay.Kitchen
{
	[RequireComponent(typeof(LiquidContainerController))]
	[RequireComponent(typeof(EquipmentBowlController))]
	public abstract class ProcessorBase : LiquidContainerEquipment
	{
		[SerializeField]
		private Transform lidTransform;
		[SerializeField]
		private Transform bladesTransform;
		[SerializeField]
		private GameObject processedContent;
		[SerializeField]
		private Transform processedTopJointTransform;
		

		private const string SHADER_PROPERTY_OPACITY = "_Opacity";
		private const string SHADER_PROPERTY_COLOR = "_Color";

		/// <summary>
		/// The lid's local Y is captured in Awake as its closed position, and the open lid sits 0.3
		/// above it.
		/// </summary>
		private float lidClosedLocalYPosition;
		private Material processedMaterial;

		protected override void Awake()
		{
			base.Awake();
			lidClosedLocalYPosition = lidTransform.localPosition.y;
			// Render queue 2500 is the last value of Unity's geometry range, so the liquid draws
			// after opaque objects (2000) and before the transparent queue (3000).
			liquidContainerController.LiquidMaterial.renderQueue = 2500;
		}

		public override void ResetContents()
		{
			base.ResetContents();

			// Reset undoes what StartDevice sets up: the top joint returns to origin and the
			// processed content is hidden.
			processedTopJointTransform.localPosition = Vector3.zero;

			processedContent.SetActive(false);

			liquidContainerController.LiquidMaterial.SetFloat(SHADER_PROPERTY_SPEED, 0);
		}

		public void SetProcesssedMaterial(Material material)
		{
			// Each call creates a new Material instance, so the previous copy is destroyed to free
			// it.
			if (processedMaterial != null)
			{
				Destroy(processedMaterial);
			}
			// Working on a copy keeps the shared asset from being changed. The copy starts at
			// opacity 0, so it stays invisible until progress raises it.
			processedMaterial = new Material(material);
			processedContent.GetComponent<Renderer>().material = processedMaterial;

			processedMaterial.SetFloat(SHADER_PROPERTY_SPEED, 1);
			processedMaterial.SetFloat(SHADER_PROPERTY_OPACITY, 0);
		}

		public IEnumerator OpenLidEnumerator()
		{
			// The raw contents are shown only after the lid finishes rising 0.3 units over 0.6
			// seconds.
			yield return lidTransform.DOLocalMoveY(lidClosedLocalYPosition + .3f, .6f).SetEase(Ease.OutCubic).WaitForCompletionEnumerator();
			contents.gameObject.SetActive(true);
		}

		public IEnumerator CloseLidEnumerator()
		{
			yield return lidTransform.DOLocalMoveY(lidClosedLocalYPosition, .5f).SetEase(Ease.OutCubic).WaitForCompletionEnumerator();
		}

		public override IEnumerator StartDevice(PersistentTimer timer, bool isRestoring)
		{
			processedContent.SetActive(true);


			// For example, if the full fill level sits at local Y 0.4, the top joint goes to 0.42,
			// just above the liquid surface.
			float localY = liquidContainerController.GetContentLocalYPosition((liquidContainerController.MaxFillFraction)) + .02f;
			processedTopJointTransform.localPosition = Vector3.up * localY;
			yield return base.StartDevice(timer, isRestoring);
		}

		protected override void SetProgression(float progress, float yRotation)
		{
			// Progress is scaled by 1.2 and capped at 1, so full opacity arrives at about 83
			// percent progress (0.833 * 1.2 = 1).
			float normalizedProgress = Mathf.Min(1, progress * 1.2f);
			if (processedMaterial != null)
			{
				processedMaterial.SetFloat(SHADER_PROPERTY_OPACITY, normalizedProgress);
			}

			// The 0.999 threshold absorbs float error. Past this point the blades are no longer
			// updated, and the raw contents and liquid are hidden.
			if (normalizedProgress >= .999f)
			{
				contents.gameObject.SetActive(false);
				liquidContainerController.HideLiquidContent();
			}
			else
			{
				// The blades turn about local Y, opposite to the given yRotation.
				bladesTransform.localEulerAngles = new Vector3(0, -yRotation, 0);
			}

		}

		public override IEnumerator StopDevice()
		{
			// processedMaterial is used here without a null check, so SetProcesssedMaterial must
			// have run first.
			processedMaterial.SetFloat(SHADER_PROPERTY_SPEED, 0);
			StopMixingSound();
			yield return base.StopDevice();
		}
	}
}
