using System.Collections;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Loading;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Loading
{
    /// <summary>
    /// The screen shown while the running recipes' loadables load.
    /// </summary>
    public class LoadingOverlay : SingletonBehaviour<LoadingOverlay>
    {
        [SerializeField]
        private GameObject overlay;

        public IEnumerator LoadGlobalLoadablesEnumerator()
        {
            overlay.SetActive(true);
            // A frame passes so the overlay is up before the loading holds the frame.
            yield return null;
            // Until the player's data is there too.
            do
            {
                GlobalLoadables.Load();
                yield return null;
            } while (GlobalLoadables.NeedsLoading);
            overlay.SetActive(false);
        }
    }
}
