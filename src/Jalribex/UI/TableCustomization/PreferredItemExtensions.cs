using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Pelsara.Jalribex.UI.TableCustomization
{
    /// <summary>
    /// A list remembers which of its items is preferred, e.g. the category a window opens on.
    /// </summary>
    public static class PreferredItemExtensions
    {
        private static readonly ConditionalWeakTable<object, StrongBox<int>> preferredIndices = new ConditionalWeakTable<object, StrongBox<int>>();

        public static void SetPreferred<T>(this List<T> list, int index)
        {
            preferredIndices.AddOrUpdate(list, new StrongBox<int>(index));
        }

        /// <summary>
        /// The preferred item; the first one when none was set or the index lies past the end.
        /// </summary>
        public static T Preferred<T>(this List<T> list)
        {
            StrongBox<int> index;
            if (preferredIndices.TryGetValue(list, out index) && index.Value < list.Count)
            {
                return list[index.Value];
            }
            return list[0];
        }
    }
}
