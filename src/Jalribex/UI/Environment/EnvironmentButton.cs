using System;
using Pelsara.Framework.Animations;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Environment
{
	/// <summary>
	/// A clickable object in the kitchen, found through its EnvironmentButtonID. Its collider takes
	/// the clicks; the indicator marks where GUI icons follow it and the highlight animator makes
	/// it glow.
	/// </summary>
	[RequireComponent( typeof( Collider ) )]
	public class EnvironmentButton : LocationReporter<EnvironmentButton>, IPointerClickHandler
	{
		[SerializeField]
		private EnvironmentButtonID environmentButtonID;

		[SerializeField]
		private Transform indicatorPosition;

		[SerializeField]
		private Animator highLightAnimator;

		[SerializeField]
		[AnimatorParameter( AnimatorControllerParameterType.Bool )]
		private string highlightParameter = "Highlight";

		[SerializeField]
		private CameraPositionComponentBase cameraPosition;

		public event Action OnClickedEvent;

		public override LocationID LocationID { get { return environmentButtonID; } }

		protected override EnvironmentButton Component { get { return this; } }

		/// <summary>
		/// Swapped by equipment upgrades, whose models have their own indicator.
		/// </summary>
		public Transform IndicatorPosition
		{
			get { return indicatorPosition; }
			set { indicatorPosition = value; }
		}

		public Animator HighLightAnimator
		{
			get { return highLightAnimator; }
			set { highLightAnimator = value; }
		}

		/// <summary>
		/// Where the camera goes to look at this button.
		/// </summary>
		public ICameraPosition CameraPosition { get { return cameraPosition; } }

		/// <summary>
		/// The handler input restrictions let through: the button itself, on its collider's object.
		/// </summary>
		public IPointerClickHandler ButtonCollider { get { return this; } }

		public Bounds Bounds { get { return GetComponent<Collider>().bounds; } }

		protected virtual void Start()
		{
			SetHighlighting( false );
		}

		public void SetHighlighting( bool highlighted )
		{
			if( highLightAnimator != null )
			{
				highLightAnimator.SetBool( highlightParameter, highlighted );
			}
		}

		public void OnPointerClick( PointerEventData eventData )
		{
			OnClicked();
		}

		/// <summary>
		/// Tells the listeners; buttons with their own action override this.
		/// </summary>
		public virtual void OnClicked()
		{
			if( OnClickedEvent != null )
			{
				OnClickedEvent();
			}
		}
	}
}
