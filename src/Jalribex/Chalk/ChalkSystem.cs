using Pelsara.Jalribex.General;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.Chalk
{
    /// <summary>
    /// Writes chalk lines on the screen: each line comes from the pool under the anchor of its
    /// position; the caller shows, hides and despawns it.
    /// </summary>
    public class ChalkSystem : SingletonBehaviour<ChalkSystem>
    {
        public enum Position
        {
            Top,
            Bottom
        }

        [SerializeField]
        private ChalkText chalkTextPrefab;

        /// <summary>
        /// One anchor per Position, in the enum's order.
        /// </summary>
        [SerializeField]
        private Transform[] anchors;

        public static ChalkText Spawn(string text, Position position)
        {
            ChalkSystem system = Instance;
            ChalkText chalkText = SimplePool.Spawn(system.chalkTextPrefab, system.anchors[(int)position]);
            chalkText.SetText(text);
            return chalkText;
        }
    }
}
