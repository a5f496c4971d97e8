/*
 * Table members are enum-like items. Their collection and the named Wood member are fetched lazily
 * by key from EnumRegistry and cached in static fields. Each instance also carries a prefab set
 * through Unity serialization.
 */
namespace Pelsara.Jalribex.TableVisuals
{
    using Pelsara.Jalribex.TableVisuals.Themes;
    using Pelsara.Framework.Enums;
    using UnityEngine;

    public class Table : EnumItem
    {
        public static Tables Values
        {
            get
            {
                if (values == null)
                {
                    values = (Tables)EnumRegistry.GetEnum("af1b2332568a73c41ae894e61f4d0345");
                }

                return values;
            }
        }

        public static Table Wood
        {
            get
            {
                // Wood stays null while Values is null, and the lookup is retried on each read
                // until it succeeds.
                if (wood == null && Values != null)
                {
                    wood = (Table)Values.GetEnumItem("e9bc12b61484c7c4fb18c016effa9439");
                }

                return wood;
            }
        }

        public GameObject Prefab
        {
            get
            {
                return this.prefab;
            }
        }

        #region Private Static Fields

        private static Tables values;
        private static Table wood;

        #endregion

        #region Private Fields

        [SerializeField]
        private GameObject prefab;

        #endregion
    }
}
