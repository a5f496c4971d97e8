/*
 * TableTheme items form an enum-like set pulled from EnumRegistry by key. Four named themes are
 * looked up lazily through the same cached collection. Each static getter caches its result, but a
 * null from the registry or the collection leaves the field null, so the next read tries again.
 * Each theme instance pairs one Table with an array of TableItem entries, both filled in through
 * Unity serialization.
 */
namespace Pelsara.Jalribex.TableVisuals.Themes
{
    using Pelsara.Framework.Enums;
    using UnityEngine;

    public class TableTheme : EnumItem
    {
        public static TableThemes Values
        {
            get
            {
                // The cast to TableThemes throws if the registry returns an object of another
                // type. A null result passes through the cast without error and is fetched again
                // next time.
                if (values == null)
                {
                    values = (TableThemes)EnumRegistry.GetEnum("fef50bac72623264198414cc5cb06094");
                }

                return values;
            }
        }

        public static TableTheme Empty
        {
            get
            {
                if (empty == null && Values != null)
                {
                    empty = (TableTheme)Values.GetEnumItem("6b42f7d835e440f489defc3f614bf6ff");
                }

                return empty;
            }
        }

        public static TableTheme Initial
        {
            get
            {
                if (initial == null && Values != null)
                {
                    initial = (TableTheme)Values.GetEnumItem("97a88366094b3e745a534b27760e036a");
                }

                return initial;
            }
        }

        public static TableTheme Dramatic
        {
            get
            {
                if (dramatic == null && Values != null)
                {
                    dramatic = (TableTheme)Values.GetEnumItem("6c008a58145818145aee668f6a519e8d");
                }

                return dramatic;
            }
        }

        public static TableTheme Tutorial
        {
            get
            {
                if (tutorial == null && Values != null)
                {
                    tutorial = (TableTheme)Values.GetEnumItem("16a0224fc87c9f3408b60defad2e3d16");
                }

                return tutorial;
            }
        }

        public Table Table
        {
            get
            {
                return this.table;
            }
        }

        public TableItem[] Items
        {
            get
            {
                return this.items;
            }
        }

        #region Private Static Fields

        private static TableThemes values;
        private static TableTheme empty;
        private static TableTheme initial;
        private static TableTheme dramatic;
        private static TableTheme tutorial;

        #endregion

        #region Private Fields

        [SerializeField]
        private Table table;

        /// <summary>
        /// This array may be null or empty when it is not set on the asset. Items hands out this
        /// same array reference, not a copy.
        /// </summary>
        [SerializeField]
        private TableItem[] items;

        #endregion
    }
}
