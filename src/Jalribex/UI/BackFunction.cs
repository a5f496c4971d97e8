/*
 * Holds one action that runs when the window's back button is pressed. Setting a new action
 * replaces the previous one.
 */
using System;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI
{
	public class BackFunction : MonoBehaviour, IOnWindowBackPressed
	{
		private System.Action OnBackPressed;

		public void OnWindowBackPressed()
        {
            OnBackPressed.Dispatch();
        }

		/// <summary>
		/// The action is replaced, not added to.
		/// </summary>
		public void SetOnBackPressedAction(System.Action OnBackPressed)
		{
			this.OnBackPressed = OnBackPressed;
		}
	}
}
