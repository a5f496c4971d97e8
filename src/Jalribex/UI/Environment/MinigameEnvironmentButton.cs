using UnityEngine;

namespace Pelsara.Jalribex.UI.Environment
{
	/// <summary>
	/// The button on a minigame's equipment. Equipment the player does not have yet hides on start;
	/// the navigation shows the buttons of the steps that can be played, highlighted when they
	/// want attention, and hides the others.
	/// </summary>
	public class MinigameEnvironmentButton : EnvironmentButton
	{
		[SerializeField]
		private bool hideOnStart;

		public void SetHideOnStart( bool hideOnStart )
		{
			this.hideOnStart = hideOnStart;
		}

		protected override void Start()
		{
			base.Start();

			if( hideOnStart )
			{
				gameObject.SetActive( false );
			}
		}

		public void Show( bool highlighted )
		{
			GetComponent<Collider>().enabled = true;
			SetHighlighting( highlighted );
		}

		public void Hide()
		{
			GetComponent<Collider>().enabled = false;
			SetHighlighting( false );
		}
	}
}
