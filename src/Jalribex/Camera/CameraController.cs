/*
 * Moves the one service-registered camera between camera positions, either instantly or with a
 * DOTween that drives a CameraMovement from 0 to 1, and switches its image effects and an optional
 * override camera. On Start it waits until the LocatorService is Ready and then snaps to the
 * Inspector-set initial CameraID. At most one movement tween is kept: starting a move kills the
 * previous one. currentCameraPosition holds the last target, not where the camera is mid-move, and
 * a move to a target equal to it finishes at once without a tween.
 */
using System.Linq;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview;
using Pelsara.Jalribex.UI.Windows;
using UnityEngine;
using System;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Utils;
using UnityEngine.EventSystems;
using UnityStandardAssets.CinematicEffects;
using UnityStandardAssets.ImageEffects;

namespace Pelsara.Jalribex.Camera
{
	[RequireComponent(typeof(AspectCamera))]
	public class CameraController : AutoRegisterService<CameraController>
	{
		/// <summary>
		/// Filled lazily by Instance from the ServiceLocator and reused afterwards.
		/// </summary>
		private static CameraController instance;

		[SerializeField]
		private AnimationCurve rotationTimeTransition;

		[SerializeField]
		private CameraID initialCameraID;
		[HideInInspector]
		public CameraID InitialCameraID { get {return this.initialCameraID;} }

		private BlurOptimized blur;
		private LensAberrations lens;
		private DepthOfField depthOfField;
	    private AspectCamera aspectCamera;
		public AspectCamera AspectCamera { get { return this.aspectCamera; } }
		private PhysicsRaycaster physicsRaycaster;

		private UnityEngine.Camera overrideCamera;
		/// <summary>
		/// Remembered so that DisableCameraOverride and SetRenderingEnabled put the main camera and
		/// raycaster into the last requested state rather than simply enabling them.
		/// </summary>
		private bool renderingEnabled = true;

		private ICameraPosition currentCameraPosition;

	    private ServiceReference<IWindowService> windowService = new ServiceReference<IWindowService>();
	    private ServiceReference<LocatorService> locatorService = new ServiceReference<LocatorService>();

	    /// <summary>
	    /// Any effect component may be absent; GetComponent then gives null, which the blur and
	    /// depth-of-field toggles check before use.
	    /// </summary>
	    protected override void Awake()
	    {
	        base.Awake();

			this.aspectCamera = GetComponent<AspectCamera>();
			this.depthOfField = GetComponent<DepthOfField>();
			this.blur = GetComponent<BlurOptimized>();
			this.lens = GetComponent<LensAberrations>();
			this.physicsRaycaster = GetComponent<PhysicsRaycaster>();
		}

	    protected void Start()
	    {
	        // InitLocation runs once the locator reports Ready, not during Start itself.
	        this.locatorService.WaitForInstance(InitLocation, ServiceInstanceState.Ready);
	    }

	    void InitLocation(LocatorService locatorService)
	    {
	        this.SetCameraOnLocation(InitialCameraID);
	    }

	    /// <summary>
	    /// Returns the Y Euler angle of the given position's rotation, in Unity's 0..360 range.
	    /// </summary>
	    public float GetCameraYAngle(ICameraPosition cameraPosition)
		{
			if(this.aspectCamera == null) this.aspectCamera = GetComponent<AspectCamera>();
			return cameraPosition.Rotation.eulerAngles.y;
		}

		private Tween movementTween = null;
		private Tween ApplyCameraMovement(CameraMovement cameraMovement, float duration, Action callback)
		{
			this.StopMovement();

			// Tweens a value from 0 to 1 into CameraMovement.Update, with the Inspector curve as
			// the ease, so the curve shapes the progress over the duration.
			Tween tween = DOTween.To(cameraMovement.Update, 0, 1, duration).SetEase(this.rotationTimeTransition);

			this.movementTween = tween;

			// Without a callback no input restriction is applied and no kill handler is added.
			if(callback != null)
			{
				movementTween.OnPlay( () =>
				{
					NavigationWindow.Instance.RestrictInputToButton();
				});

				movementTween.OnKill( () =>
				{
					// Clears the field only if no newer tween has replaced it, since StopMovement
					// for a new move also kills this one; the input restriction is cleared and the
					// callback runs in that case too.
					if(this.movementTween == tween) this.movementTween = null;
					NavigationWindow.Instance.ClearInputRestrictions();
					callback();
				});
			}
			return movementTween;
		}
		private void StopMovement()
		{
			if(this.movementTween != null)
			{
				this.movementTween.Kill();
				this.movementTween = null;
			}
		}

		public void SetCameraInstantOnLocation(ICameraPosition cameraPosition)
		{
			// Ignored while a tween is active, so an instant placement never conflicts with a
			// running move.
			if(IsMoving) return;

			// Sets position, rotation and field of view but not ModeBlendValue, so the blend stays
			// as the last move left it.
			this.currentCameraPosition = cameraPosition;

			this.transform.position = cameraPosition.Position;
			this.transform.rotation = cameraPosition.Rotation;
			this.aspectCamera.FieldOfView = cameraPosition.FieldOfView;
		}

		public void SetCameraOnLocation(CameraID cameraID)
		{
			// Kills any running move first (its callback, if any, still fires through OnKill),
			// then places the camera at the movement's end values, including the blend value.
			this.StopMovement();

			this.currentCameraPosition = cameraID.CameraPosition;
			CameraPositionComponentBase basedOn = cameraID.CameraPosition;
			// Built only for its end values; Update is not called here.
			CameraMovement cameraMovement = new CameraMovement(this.aspectCamera, basedOn);

			this.transform.position = cameraMovement.endPosition;
			this.transform.rotation = cameraMovement.endRotation;
			this.aspectCamera.FieldOfView = cameraMovement.endFoV;
			this.aspectCamera.ModeBlendValue = cameraMovement.endModeBlendValue;
		}

		public Tween MoveToCameraID(CameraID cameraID, Action callback = null)
		{
			return MoveToCameraPosition(cameraID.CameraPosition, callback);
		}
		public Tween MoveToCameraID(CameraID cameraID, float duration, Action callback = null)
		{
			return MoveToCameraPosition(cameraID.CameraPosition, duration, callback);
		}

		public void MoveToOverViewContainingMinigame(MinigameID minigameID)
		{
		    // The navigation window opens when the move ends, or at once if the camera is already
		    // at that position.
		    MoveToCameraID(minigameID.EnvironmentButtonID.SeenInSectionOverviewID, this.OpenNavigationWindow);
            AudioController.Play("game_swoosh_right_left");
		}

	    private void OpenNavigationWindow()
	    {
            NavigationWindow nw = this.windowService.Reference.GetWindow<NavigationWindow>();
            nw.Open();
	    }

		public Tween MoveToCameraPosition(ICameraPosition newCameraPosition, Action callback = null)
		{
			// Equal target: the callback runs synchronously and null is returned, so callers must
			// check the returned tween for null.
			if(this.currentCameraPosition.EqualsCameraPosition(newCameraPosition))
			{
				if(callback != null) callback();
				
				return null;
			}

			this.currentCameraPosition = newCameraPosition;
			// Duration is the time of the curve's last key; e.g. a curve whose last key is at 1.5
			// gives a 1.5 second move. Last() throws if the curve has no keys.
			float duration = this.rotationTimeTransition.keys.Last().time;
			return ApplyCameraMovement(new CameraMovement(this.aspectCamera, newCameraPosition), duration, callback);
		}
		public Tween MoveToCameraPosition(ICameraPosition newCameraPosition, float duration, Action callback = null)
		{
			if(this.currentCameraPosition.EqualsCameraPosition(newCameraPosition))
			{
				if(callback != null) callback();

				return null;
			} 

			this.currentCameraPosition = newCameraPosition;
			return ApplyCameraMovement(new CameraMovement(this.aspectCamera, newCameraPosition), duration, callback);
		}

		/// <summary>
		/// True only while the stored tween exists and DOTween still reports it as active.
		/// </summary>
		public bool IsMoving { get { return movementTween != null && movementTween.IsActive(); } }

		public ICameraPosition CurrentCameraPosition { get { return this.currentCameraPosition; } }


		public static CameraController Instance
		{
			get
			{
				// Looks the service up only while the cache is null.
				if(instance == null) instance = ServiceLocator.Instance.GetService<CameraController>(true);
				return instance;
			}
		}

		public void EnableBlur()
		{
			if(this.blur != null)
			{
				this.blur.enabled = true;
			}
		}
		public void DisableBlur()
		{
			if(this.blur != null)
			{
				this.blur.enabled = false;
			}
		}

		/// <summary>
		/// Moves the vignette blur a fraction `time` of the way toward 1 on each call, not over
		/// time; e.g. blur 0 and time 0.25 gives 0.25, then 0.4375 on the next call.
		/// </summary>
		public void EnableSmoothBlur(float time)
		{
			lens.vignette.blur = Mathf.Lerp(lens.vignette.blur, 1, time);
		}

		/// <summary>
		/// Same per-call step as EnableSmoothBlur, toward 0.
		/// </summary>
		public void DisableSmoothBlur(float time)
		{
			lens.vignette.blur = Mathf.Lerp(lens.vignette.blur, 0f, time);
		}

		public void EnableDepthOfField()
		{
			if(this.depthOfField != null)
			{
				this.depthOfField.enabled = true;
			}
		}
		public void DisableDepthOfField()
		{
			if(this.depthOfField != null)
			{
				this.depthOfField.enabled = false;
			}
		}

		public void SetOverrideCamera(AspectCamera camera)
		{
			this.SetOverrideCamera(camera.Camera);
		}

		/// <summary>
		/// Setting the camera that is already the override only logs a warning; otherwise the
		/// previous override is turned off before the new one takes over.
		/// </summary>
		public void SetOverrideCamera(UnityEngine.Camera camera)
		{
			if(this.overrideCamera == camera)
			{
				Debug.LogWarning("Set camera override twice");
				return;
			}

			if(this.overrideCamera != null)
			{
				this.overrideCamera.enabled = false;
				this.overrideCamera = null;
			}

			// The main camera and raycaster are turned off and the override is turned on whatever
			// renderingEnabled holds.
			this.aspectCamera.Camera.enabled = false;
			this.physicsRaycaster.enabled = false;
			camera.enabled = true;

			this.overrideCamera = camera;
		}

		public void DisableCameraOverride()
		{
			if(this.overrideCamera == null) return;

			this.overrideCamera.enabled = false;
			this.overrideCamera = null;

			// Restores the main camera to renderingEnabled rather than to true.
			this.aspectCamera.Camera.enabled = renderingEnabled;
			this.physicsRaycaster.enabled = renderingEnabled;
		}

		public void SetRenderingEnabled(bool value)
		{
			if(renderingEnabled == value) return;
			this.renderingEnabled = value;

			// With an override active the flag goes to the override, and the main camera and
			// raycaster stay off.
			if(this.overrideCamera != null)
			{
				this.overrideCamera.enabled = value;
				this.aspectCamera.Camera.enabled = false;
				this.physicsRaycaster.enabled = false;
			}
			else
			{
				this.aspectCamera.Camera.enabled = value;
				this.physicsRaycaster.enabled = value;
			}
		}

	}
}
