/*
 * Tablet backdrop window with a loading overlay that fades in or out over 0.25 seconds, plus a
 * background texture whose visibility is remembered across shows. The texture choice set while
 * loading is reapplied on show and reset to visible once the window is hidden.
 */
using DG.Tweening;
using Pelsara.Framework.UserInterface;
using System.Collections;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Tablet
{
	public class TabletBackgroundWindow : Window, IOnWindowShow, IOnWindowHidden
	{
		[SerializeField]
		private CanvasGroup allCanvasGroup;
		[SerializeField]
		private CanvasGroup loadingCanvasGroup;
		[SerializeField]
		private CanvasGroup backgroundCanvasGroup;

		private bool showBackgroundTexture = true;

		public IEnumerator ShowLoadingEnumerator(bool show, bool showBackgroundTexture)
		{
			backgroundCanvasGroup.alpha = showBackgroundTexture ? 1 : 0;
			this.showBackgroundTexture = showBackgroundTexture;
			if (! show)
			{
				// Hiding an overlay that is already inactive ends at once, without a fade.
				if (!loadingCanvasGroup.gameObject.activeSelf)
				{
					yield break;
				}
				yield return loadingCanvasGroup.DOFade(0f, 0.25f).WaitForCompletionEnumerator();
				loadingCanvasGroup.gameObject.SetActive(false);
			}
			else
			{
				// Resetting alpha to 0 only when the overlay is inactive lets an overlay that is
				// mid fade continue from its current alpha.
				if(!loadingCanvasGroup.gameObject.activeSelf)
				{
					loadingCanvasGroup.alpha = 0;
				}
				loadingCanvasGroup.gameObject.SetActive(true);
				yield return loadingCanvasGroup.DOFade(1f, 0.25f).WaitForCompletionEnumerator();
			}
		}

		public void HideLoading()
		{
			loadingCanvasGroup.gameObject.SetActive(false);
		}

		public void FadeOut()
		{
			allCanvasGroup.DOFadeOut(.25f);
		}

		public void OnWindowShow()
		{
			allCanvasGroup.DOKill();
			allCanvasGroup.alpha = 1;
			backgroundCanvasGroup.alpha = showBackgroundTexture ? 1 : 0;
		}

		public void OnWindowHidden()
		{
			showBackgroundTexture = true;
		}
	}
}
