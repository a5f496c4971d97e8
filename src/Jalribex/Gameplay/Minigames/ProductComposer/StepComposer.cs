using System.Collections;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	/// <summary>
	/// One step of a composition: how one input is put into the product (an animation, objects
	/// switched on, a movement). The components under it hear when the step is reset, activated,
	/// played and deactivated (IOnStepReset, IOnStepActivated, IOnStepPlay, IOnStepDeactivate).
	/// </summary>
	public abstract class StepComposer : MonoBehaviour
	{
		/// <summary>
		/// The moving content of the step, e.g. turned by a circular step.
		/// </summary>
		[SerializeField]
		protected GameObject dynamicContent;

		/// <summary>
		/// Steps that alternate are placed on the container's left and right anchors in turn.
		/// </summary>
		[SerializeField]
		private bool alternateLeftRight;

		private ProductCompositionController productCompositionController;

		public ProductCompositionController ProductCompositionController { get { return productCompositionController; } }

		/// <summary>
		/// Seconds the step takes when played.
		/// </summary>
		public float Duration { get { return GetDuration(); } }

		protected abstract IEnumerator ExecuteStepEnumerator();

		public abstract bool IsValid();

		protected abstract float GetDuration();

		public void Initialize( ProductCompositionController controller )
		{
			productCompositionController = controller;
		}

		/// <summary>
		/// Back to the state before the step played, on its anchor of the container.
		/// </summary>
		public virtual void Reset( bool ignoreAlternateLeftRight )
		{
			AlternatePositions positions = productCompositionController != null ? productCompositionController.AlternatePositions : null;
			if ( positions != null )
			{
				Transform anchor = alternateLeftRight && !ignoreAlternateLeftRight ? positions.GetTransform() : positions.GetDefaultTransform();
				if ( alternateLeftRight && !ignoreAlternateLeftRight )
				{
					positions.Alternate();
				}
				if ( anchor != null )
				{
					transform.SetParent( anchor, false );
				}
			}

			foreach ( IOnStepReset listener in GetComponentsInChildren<IOnStepReset>( true ) )
			{
				listener.OnStepReset( productCompositionController );
			}
		}

		/// <summary>
		/// Activates the step, plays it to its end, then deactivates it.
		/// </summary>
		public IEnumerator PlayEnumerator()
		{
			gameObject.SetActive( true );
			foreach ( IOnStepActivated listener in GetComponentsInChildren<IOnStepActivated>( true ) )
			{
				listener.OnStepActivated( productCompositionController );
			}
			foreach ( IOnStepPlay listener in GetComponentsInChildren<IOnStepPlay>( true ) )
			{
				listener.OnStepPlay( productCompositionController );
			}

			yield return ExecuteStepEnumerator();

			foreach ( IOnStepDeactivate listener in GetComponentsInChildren<IOnStepDeactivate>( true ) )
			{
				listener.OnStepDeactivate( productCompositionController );
			}
		}
	}
}
