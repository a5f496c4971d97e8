/*
 * Defines the public window states and an internal set that adds the transitional Hiding and
 * Showing states and a Focussed state. It also declares single-method callback interfaces for each
 * window lifecycle step.
 */
namespace Pelsara.Framework.UserInterface
{
	/// <summary>
	/// Public states.
	/// </summary>
	public enum WindowState
	{
		Hidden 	= -2,
		Initial = 0,
		Shown 	= 2
	}

	/// <summary>
	/// Internal states.
	/// </summary>
	public enum WindowStateInternal
	{
		/// <summary>
		/// Internal values reuse the public numbers, so a state present in both enums keeps its
		/// value when cast; for example, Shown is 2 in each.
		/// </summary>
		Hidden  = WindowState.Hidden,
		/// <summary>
		/// The numbers form one ordered scale: Hidden -2, Hiding -1, Initial 0, Showing 1, Shown 2,
		/// Focussed 3.
		/// </summary>
		Hiding 	= -1,

		Initial = WindowState.Initial,
		Showing = 1,

		Shown   = WindowState.Shown,

		Focussed = 3,
	}

	public interface IOnWindowInitialized
	{
		void OnWindowInitialized( Window window );
	}

	public interface IOnWindowShow
	{
		void OnWindowShow();
	}

	public interface IOnWindowShown
	{
		void OnWindowShown();
	}

	public interface IOnWindowHide
	{
		void OnWindowHide();
	}

	public interface IOnWindowHidden
	{
		void OnWindowHidden();
	}

	public interface IOnWindowFocus
	{
		void OnWindowFocus();
	}

	public interface IOnWindowUnfocus
	{
		void OnWindowUnfocus();
	}

	public interface IOnWindowBackPressed
	{
		void OnWindowBackPressed();
	}
}
