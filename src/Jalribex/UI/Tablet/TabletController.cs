/*
 * Coordinates the shared tablet chrome for every TabletContentWindow under this object; hiding one
 * closes the background and header and turns camera rendering back on. The loading sequence blocks
 * the back button, fades in the loading overlay, loads the batch, and frees unused assets and
 * memory. It keeps the overlay up for at least a quarter second, then sets header, background and
 * camera from the window's flags and dispatches the loaded events.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Loading;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Tablet
{
	public partial class TabletController : MonoBehaviour
	{
		const float MINIMUM_LOADING_DURATION = .25f;
		[SerializeField]
		private TabletBackgroundWindow background;
		private TabletHeaderWindow currentHeaderWindow;

		private TabletContentWindow[] tabletWindows;

		private IList<ILoadable> loadablesCache = new NonNullList<ILoadable>();
		private LoadBatch loadBatch = new LoadBatch();

		ServiceReference<IWindowService> windowService = default(ServiceReference<IWindowService>);
		ServiceReference<CameraController> cameraController = default(ServiceReference<CameraController>);

		System.DateTime loadStartTime;

		private Routine loadingRoutine;

		void Awake()
		{
			// Passing true includes inactive children, so windows disabled at start are still
			// tracked.
			tabletWindows = GetComponentsInChildren<TabletContentWindow>(true);
			SetupListeners();
		}

		private void SetupListeners()
		{
			for (int windowCount = 0; windowCount < tabletWindows.Length; windowCount++)
			{
				TabletContentWindow currentWindow = tabletWindows[windowCount];
				currentWindow.OnShownEvent += OnAnyTabletWindowShow;
				currentWindow.OnHideEvent += OnAnyTabletWindowHide;
			}
		}
		void OnDestroy()
		{
			for (int windowCount = 0; windowCount < tabletWindows.Length; windowCount++)
			{
				TabletContentWindow currentWindow = tabletWindows[windowCount];
				currentWindow.OnShownEvent -= OnAnyTabletWindowShow;
				currentWindow.OnHiddenEvent -= OnAnyTabletWindowHide;
			}
		}

		private void OnAnyTabletWindowHide(IWindow window)
		{
			ToggleBackground(false);
			ToggleHeader(false, null);
			cameraController.Reference.SetRenderingEnabled(true);
		}

		IEnumerator LoadSequenceEnumerator(TabletContentWindow tabletWindow, LoadBatch loadBatch)
		{
			// The back button stays disabled until the minimum wait and the loaded events have
			// finished.
			windowService.Reference.SetAllowBackButton(false);
			yield return background.ShowLoadingEnumerator(true, tabletWindow.ShowBackgroundWhenLoading);
			loadStartTime = System.DateTime.Now;

			GlobalLoadables.UpdateLoadBatch();
			yield return null;
			Loader.Load(loadBatch);
			yield return null;

			Resources.UnloadUnusedAssets();
			yield return null;
			System.GC.Collect();

			yield return WaitForMinimumLoadTimeAndDispatchOnLoaded(tabletWindow);
			windowService.Reference.SetAllowBackButton(true);
		}

		IEnumerator WaitForMinimumLoadTimeAndDispatchOnLoaded(TabletContentWindow tabletWindow)
		{
			// Example: a load taking 0.1 s waits 0.15 more real seconds, while one taking 0.4 s
			// waits a single yield instead.
			float loadingDuration = (float)(System.DateTime.Now - loadStartTime).TotalSeconds;
			if (loadingDuration < MINIMUM_LOADING_DURATION)
			{
				yield return new WaitForRealSeconds(MINIMUM_LOADING_DURATION - loadingDuration);
			}
			else
			{
				yield return null;
			}

			yield return background.ShowLoadingEnumerator(false, tabletWindow.ShowBackgroundWhenLoading);
			ToggleLoading(false, tabletWindow);
			// The header gets its loaded event before the window itself.
			if (tabletWindow.ShowHeader)
			{
				tabletWindow.HeaderWindow.DispatchOnLoadedEvent();
			}
			tabletWindow.DispatchOnLoadedEvent();
		}

		private void ToggleBackground(bool active)
		{
			if (active)
			{
				background.Open();
			}
			else
			{
				background.Close(false);
			}
		}

		/// <summary>
		/// Opening a header closes the previous one first. Closing leaves currentHeaderWindow set,
		/// so a later open closes it once more.
		/// </summary>
		private void ToggleHeader(bool active, TabletContentWindow tabletWindow)
		{
			if (active)
			{
				if(currentHeaderWindow != null)
				{
					currentHeaderWindow.Close(false);
				}
				currentHeaderWindow = tabletWindow.HeaderWindow;
				
				currentHeaderWindow.Open(tabletWindow);
			}
			else if(currentHeaderWindow != null)
			{
				currentHeaderWindow.Close(false);
			}
		}

		private void ToggleLoading(bool loading, TabletContentWindow tabletWindow)
		{
			ToggleHeader(tabletWindow.ShowHeader, tabletWindow);
			if (tabletWindow.ShowHeader)
			{
				currentHeaderWindow.ToggleButtons(tabletWindow, !loading);
			}

			// Once loading is over and the window is shown, a window without a background fades
			// the backdrop out, and camera rendering is on only if EnableCameraRendering is also
			// set. Otherwise the backdrop is opened, and rendering is on only when the window
			// hides the background during loading.
			if (!loading && tabletWindow.State == Pelsara.Framework.UserInterface.WindowState.Shown)
			{
				if (!tabletWindow.ShowBackground)
				{
					background.FadeOut();
				}
				else
				{
					ToggleBackground(tabletWindow.ShowBackground);
				}
				cameraController.Reference.SetRenderingEnabled(!tabletWindow.ShowBackground && tabletWindow.EnableCameraRendering);
			}
			else
			{
				ToggleBackground(true);
				cameraController.Reference.SetRenderingEnabled(!tabletWindow.ShowBackgroundWhenLoading);
			}
		}
	}
}
