/*
 * Base behaviour for the home tablet's clickable blocks. Every click plays the shared select
 * sound, and subclasses override OnPointerClick to add their own action after calling this base.
 * ToggleHighlight builds one looping DOTween sequence on this transform the first time it is
 * enabled; later calls only play or rewind that sequence. CheckHighlight is an empty hook that
 * subclasses override to decide when to call it. The context-menu entries let the highlight be
 * toggled from the Unity editor.
 */
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
	[RequireComponent( typeof(LayoutElement) )]
	public class TabletBlockBase : MonoBehaviour, IPointerClickHandler
	{
		protected ServiceReference<IWindowService> windowService;
		
		/// <summary>
		/// Built on the first enable and then kept, so the scale, rotation and timing arguments of
		/// later calls have no effect.
		/// </summary>
		private Sequence highlightAnimation;
		
		#region CONTEXT MENU
		[ContextMenu( "Stop Animate" )]
		public void DisableHighlight()
		{
			ToggleHighlight( false );
		}
		
		[ContextMenu( "Animate" )]
		public void EnableHighlight()
		{
			ToggleHighlight( true );
		}
		#endregion
		
		public virtual void OnPointerClick( PointerEventData eventData )
		{
			AudioController.Play( "menu_general_button_select" );
		}
		
		public virtual void CheckHighlight()
		{
			
		}
		
		/// <summary>
		/// With the defaults one loop lasts 2 + 0.7 + 6 × 0.15 + 0.075 + 0.7 = 4.375 seconds: wait,
		/// grow to 1.05, wobble six times between -7° and +7°, settle at 0°, then bounce back to
		/// scale 1.
		/// </summary>
		public void ToggleHighlight( bool on = true, float scaleMultiplier = 1.05f, float rotationMultiplier = 1f,
		                            float timeMultiplier = 1f, float interval = 2f )
		{
			if( on && highlightAnimation != null && highlightAnimation.IsPlaying() )
			{
				return;
			}
			
			if( on )
			{
				if( highlightAnimation != null && highlightAnimation.IsPlaying() )
				{
					return;
				}

				if( highlightAnimation == null )
				{
					transform.localScale = new Vector3( 1f, 1f, 1f );
					
					highlightAnimation = DOTween.Sequence();
					
					highlightAnimation.Append( transform.DOScale( 1f * scaleMultiplier, timeMultiplier * 0.7f ).SetEase( Ease.OutCirc ) );
					
					highlightAnimation.Append( transform.DOLocalRotate( new Vector3( 0f, 0f, -7f * rotationMultiplier ), timeMultiplier * 0.15f ) );
					highlightAnimation.Append( transform.DOLocalRotate( new Vector3( 0f, 0f, 7f * rotationMultiplier ), timeMultiplier * 0.15f ) );
					highlightAnimation.Append( transform.DOLocalRotate( new Vector3( 0f, 0f, -7f * rotationMultiplier ), timeMultiplier * 0.15f ) );
					highlightAnimation.Append( transform.DOLocalRotate( new Vector3( 0f, 0f, 7f * rotationMultiplier ), timeMultiplier * 0.15f ) );
					highlightAnimation.Append( transform.DOLocalRotate( new Vector3( 0f, 0f, -7f * rotationMultiplier ), timeMultiplier * 0.15f ) );
					highlightAnimation.Append( transform.DOLocalRotate( new Vector3( 0f, 0f, 7f * rotationMultiplier ), timeMultiplier * 0.15f ) );
					highlightAnimation.Append( transform.DOLocalRotate( new Vector3( 0f, 0f, 0f * rotationMultiplier ), timeMultiplier * 0.075f ) );
					
					highlightAnimation.Append( transform.DOScale( 1f, timeMultiplier * 0.7f ).SetEase( Ease.OutBounce ) );//1
					
					// Loops forever, and with auto-kill off it survives completion and Rewind, so
					// Play can restart the same sequence.
					highlightAnimation.SetLoops( -1 );
					highlightAnimation.SetAutoKill( false );
					highlightAnimation.PrependInterval( interval );
				}
				
				highlightAnimation.Play();
			}
			else
			{
				if( highlightAnimation == null )
				{
					return;
				}
				
				if( !highlightAnimation.IsPlaying() )
				{
					return;
				}
				// Rewind moves the tween back to its start and pauses it, restoring the transform
				// to the sequence's starting values.
				highlightAnimation.Rewind();
			}
		}
	}
}
