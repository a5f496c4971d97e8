using System.Collections;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;

namespace Pelsara.Jalribex.UI.RecipeResults
{
    /// <summary>
    /// A row of stars for a result: Clear empties it, ShowStarsEnumerator pops in the first stars
    /// one after the other.
    /// </summary>
    public class StarResultsGUI : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] stars = new GameObject[0];

        [SerializeField]
        private float timeBetweenStars = 0.25f;

        public int ShownStars { get; private set; }

        public void Clear()
        {
            foreach (GameObject star in stars)
            {
                star.SetActive(false);
            }
            ShownStars = 0;
        }

        /// <summary>
        /// Shows count stars (at most as many as the row holds), waiting between them.
        /// </summary>
        public IEnumerator ShowStarsEnumerator(int count)
        {
            Clear();
            int shown = Mathf.Min(count, stars.Length);
            for (int i = 0; i < shown; i++)
            {
                stars[i].SetActive(true);
                UiKitConfiguration.DoScaleInTween(stars[i].transform, 0, true);
                ShownStars = i + 1;
                yield return new WaitForSeconds(timeBetweenStars);
            }
        }
    }
}
