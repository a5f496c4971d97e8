/*
 * Drives the whisking bowl: a whisk pivot that follows touch positions within a horizontal radius,
 * a liquid whose shader blend tracks progress, and contents that spin with whisk speed. Input is
 * gated by whether the touch surface is active. Awake turns it off, EnableInputEnumerator turns it
 * on and returns the whisk to its normal animator state, and DisableInput turns it off again.
 * MoveBowlToUserEnumerator recentres the whisk and plays the outside state. It then removes the
 * bowl and places it back through equipmentBowlController, resetting and hiding the contents in
 * between.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Animations;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Whisking
{
	[RequireComponent( typeof( Animator ) )]
	public class WhiskingBowl : LiquidContainerEquipment
	{
		[SerializeField]
		private Transform whiskPivot;

		[SerializeField]
		private BoxCollider touchSurface;

		[SerializeField]
		[AnimatorParameter( AnimatorControllerParameterType.Bool )]
		private string whiskOutsideParameter;

		[SerializeField]
		[AnimatorState]
		private string whiskNormalState;

		[SerializeField]
		[AnimatorState]
		private string whiskOutsideState;

		[SerializeField]
		private float whiskSpeedSlowdownFactor = 0.2f;

		[SerializeField]
		private float maxWhiskMoveRadius;

		private const string SHADER_PROPERTY_BLEND = "_Blend";

		private float whiskPivotBaseY;

		protected override void Awake()
		{
			base.Awake();
			animator = GetComponent<Animator>();
			// The starting height is cached so MoveBowlToUserEnumerator can bring the pivot back
			// to the bowl centre at its original height.
			whiskPivotBaseY = whiskPivot.localPosition.y;
			// Starting inactive makes SetWhiskPosition ignore touches until EnableInputEnumerator
			// runs.
			touchSurface.gameObject.SetActive( false );
		}

		public override LocationID LocationID
		{
			get
			{
				return EquipmentID.WhiskingBowl;
			}
		}

		public Vector3 WhiskPosition
		{
			get
			{
				return whiskPivot.position;
			}
		}

		public IEnumerator ShowBowlEnumerator()
		{
			yield return null;
		}

		public IEnumerator EnableInputEnumerator()
		{
			// Clearing the bool sends the animator back to whiskNormalState, which the last line
			// waits for.
			animator.SetBool( whiskOutsideParameter, false );
			touchSurface.gameObject.SetActive( true );
			yield return animator.WaitForStateFinish( whiskNormalState );
		}

		public void SetProgress( float progress )
		{
			// The value goes to the shader's blend property as given, with no clamping here.
			liquidContainerController.LiquidMaterial.SetFloat( SHADER_PROPERTY_BLEND, progress );
		}

		/// <summary>
		/// The bowl is turned by hand, not run on a timer; the progress blends the contents.
		/// </summary>
		protected override void SetProgression( float progress, float yRotation )
		{
			SetProgress( progress );
		}

		public void UpdateContentRotation( float whiskSpeed )
		{
			// Example: whiskSpeed 100, slowdown 0.2, deltaTime 1/60 gives about 0.33 degrees this
			// frame.
			float addedRotation = Time.deltaTime * whiskSpeed * whiskSpeedSlowdownFactor;
			Vector3 newRotation = contents.rotation.eulerAngles;
			newRotation.y += addedRotation;

			const float maxAngle = 360.0f;
			// Quaternion.Euler yields the same rotation either way, so this only keeps the stored
			// angle within one turn. One correction is enough while a frame adds less than 360
			// degrees.
			if( newRotation.y > maxAngle )
			{
				newRotation.y -= maxAngle;
			}
			else if( newRotation.y < -maxAngle )
			{
				newRotation.y += maxAngle;
			}

			contents.rotation = Quaternion.Euler( newRotation );
		}

		public void DisableInput()
		{
			touchSurface.gameObject.SetActive( false );
		}

		public IEnumerator MoveBowlToUserEnumerator()
		{
			const float duration = 0.1f;
			// The pivot takes 0.1 s to tween to local x and z of zero at its base height before
			// the outside animation plays.
			yield return whiskPivot.DOLocalMove( new Vector3( 0.0f, whiskPivotBaseY, 0.0f ), duration ).SetEase( Ease.InOutCubic ).WaitForCompletionEnumerator();
			animator.SetBool( whiskOutsideParameter, true );
			yield return animator.WaitForStateFinish( whiskOutsideState );

			yield return new WaitForSeconds( 0.5f );
			yield return equipmentBowlController.RemoveBowl();

			// Contents are reset and hidden between RemoveBowl and PlaceBowlBack, so the bowl
			// returns with them hidden.
			ResetContents();
			contents.gameObject.SetActive( false );
			yield return equipmentBowlController.PlaceBowlBack();
		}

		public void SetWhiskPosition( Vector3 worldPosition )
		{
			if( !touchSurface.gameObject.activeSelf )
			{
				return;
			}

			// The pivot moves halfway toward the touch point at its own height, which smooths the
			// motion. Example: pivot at x 0 and touch at x 2 moves it to x 1, then to 1.5 on the
			// next call.
			Vector3 betterWorldPosition = worldPosition;
			betterWorldPosition.y = whiskPivot.position.y;
			betterWorldPosition += whiskPivot.position;
			betterWorldPosition /= 2;

			whiskPivot.position = betterWorldPosition;

			Vector2 localPositionOffsetHorizontal = new Vector2( whiskPivot.localPosition.x, whiskPivot.localPosition.z );
			float magnitude = localPositionOffsetHorizontal.magnitude;

			// The horizontal local offset is clamped to maxWhiskMoveRadius while local y is kept.
			// Example: radius 1 and local (3, y, 4) has magnitude 5, so it becomes (0.6, y, 0.8).
			if( magnitude <= maxWhiskMoveRadius )
			{
				return;
			}

			localPositionOffsetHorizontal /= magnitude;
			localPositionOffsetHorizontal *= maxWhiskMoveRadius;

			Vector3 constrainedLocalPosition = whiskPivot.localPosition;
			constrainedLocalPosition.x = localPositionOffsetHorizontal.x;
			constrainedLocalPosition.z = localPositionOffsetHorizontal.y;

			whiskPivot.localPosition = constrainedLocalPosition;
		}
	}
}
