/*
 * Shows its GameObject only on the listed runtime platforms. It checks on Awake and again whenever
 * its window initializes.
 */
using System.Linq;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.Jalribex.General
{
	[ExecuteInEditMode]
	public class PerPlatformActivation : MonoBehaviour, IOnWindowInitialized
	{
		[SerializeField]
		private RuntimePlatform[] activePlatforms;

		public void OnWindowInitialized( Window window )
		{
			UpdateVisibility();
		}

		private void Awake()
		{
			UpdateVisibility();
		}

		private void UpdateVisibility()
		{
			// An empty list leaves the active state as it is, rather than hiding the object
			// everywhere.
			if( activePlatforms.Length == 0 )
			{
				return;
			}

			gameObject.SetActive( activePlatforms.Contains( Application.platform ) );
		}
	}
}
