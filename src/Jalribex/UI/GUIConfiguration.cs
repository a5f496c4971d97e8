/*
 * Stores per-cuisine UI styling (background colour and textures) in a ScriptableObject asset.
 * GetCuisineConfigurations searches the serialized array in order, returns the first entry whose
 * cuisine matches, and otherwise falls back to entry zero.
 */
using Pelsara.Jalribex.Gameplay.Cuisines;
using UnityEngine;

namespace Pelsara.Jalribex.UI
{
    [CreateAssetMenu]
    public class GUIConfiguration : ScriptableObject
    {
        [System.Serializable]
        public struct CuisineConfiguration
        {
            public Cuisine Cuisine;
            public Color BackgroundColor;
            public Texture Header;
            public Texture Botton;
            public Texture Icon;
        }

        [SerializeField]
        private CuisineConfiguration[] perCuisineConfigurations;

        public CuisineConfiguration GetCuisineConfigurations(Cuisine targetCuisine)
        {
            for (int i = 0; i < perCuisineConfigurations.Length; i++)
            {
                var conf = perCuisineConfigurations[i];
                if (conf.Cuisine == targetCuisine)
                {
                    return conf;
                }
            }

            // Reached when no entry matches; an empty array makes this index throw
            // IndexOutOfRangeException.
            return perCuisineConfigurations[0];
        }
    }
}
