/*
 * Describes one category of table items as an enum-style item. Static properties load the category
 * collection and eight named categories from EnumRegistry by fixed keys, each cached once the
 * lookup returns non-null. Each instance holds serialized data: its items, a camera location, an
 * icon and a click sound, all exposed read-only. SortItems builds SortedItems by ordering server
 * entries by Position and resolving each entry's bundle through Spil.GameData. It then keeps the
 * table items whose ShopItem.NameInSLOT equals the lowercased bundle name, in that order.
 * SortedItems stays null until SortItems has run.
 */
using System.Collections.Generic;
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using UnityEngine;
using System.Linq;
using SpilGames.Unity.Helpers.GameData;
using SpilGames.Unity;

namespace Pelsara.Jalribex.TableVisuals
{
    public class TableItemCategory : EnumItem
    {
        #region Static Fields

        /// <summary>
        /// Cached collection read by every category property; a null result is not stored, so
        /// lookup repeats.
        /// </summary>
        private static TableItemCategories values;

        private static TableItemCategory promotions;
        private static TableItemCategory chairs;
        private static TableItemCategory plates;
        private static TableItemCategory cutlery;
        private static TableItemCategory tableCloths;
        private static TableItemCategory centerPieces;
        private static TableItemCategory napkins;
        private static TableItemCategory glasses;
        #endregion

        #region Instance Fields
        /// <summary>
        /// Filled by Unity serialization from the asset; stays null if never assigned.
        /// </summary>
        [SerializeField] private TableItems items = null;
        /// <summary>
        /// Not serialized; assigned only by SortItems and replaced on each call.
        /// </summary>
        private List<TableItem> sortedItems;

        [SerializeField] private CameraID tableCameraLocation = null;
        [SerializeField] private Sprite icon = null;
        [SerializeField] private AudioItemReference clickAudio = null;
        #endregion

        public static TableItemCategories Values
        {
            get
            {
                if (values == null)
                {
                    values = (TableItemCategories)EnumRegistry.GetEnum("2d13cd18236f2ad408cbdd576aa22169");
                }

                return values;
            }
        }

        public static TableItemCategory Promotions
        {
            get
            {
                // Checking Values first returns null instead of calling GetEnumItem on a missing
                // collection.
                if (promotions == null && Values != null)
                {
                    promotions = (TableItemCategory)Values.GetEnumItem("f7dbb0506dc11b0419daac76c3638320");
                }
                return promotions;
            }
        }

        public static TableItemCategory Chairs
        {
            get
            {
                if (chairs == null && Values != null)
                {
                    chairs = (TableItemCategory)Values.GetEnumItem("ea3fcbe68cae3db42a372960e1981fd8");
                }
                return chairs;
            }
        }

        public static TableItemCategory Plates
        {
            get
            {
                if (plates == null && Values != null)
                {
                    plates = (TableItemCategory)Values.GetEnumItem("99df59cbb19fa684b90754a7d7044550");
                }
                return plates;
            }
        }

        public static TableItemCategory Cutlery
        {
            get
            {
                if (cutlery == null && Values != null)
                {
                    cutlery = (TableItemCategory)Values.GetEnumItem("e3be7f095b4ed8c4c9f9c8e147378ee7");
                }
                return cutlery;
            }
        }

        public static TableItemCategory TableCloths
        {
            get
            {
                if (tableCloths == null && Values != null)
                {
                    tableCloths = (TableItemCategory)Values.GetEnumItem("03c89fd75240a424aa007e89fd4f97a4");
                }
                return tableCloths;
            }
        }

        public static TableItemCategory CenterPieces
        {
            get
            {
                if (centerPieces == null && Values != null)
                {
                    centerPieces = (TableItemCategory)Values.GetEnumItem("bc7a097da005da94e827e673adb07a74");
                }
                return centerPieces;
            }
        }

        public static TableItemCategory Napkins
        {
            get
            {
                if (napkins == null && Values != null)
                {
                    napkins = (TableItemCategory)Values.GetEnumItem("c116c85a5457b594d993db1800b9b746");
                }
                return napkins;
            }
        }

        public static TableItemCategory Glasses
        {
            get
            {
                if (glasses == null && Values != null)
                {
                    // Explicit cast throws if the stored item is not a TableItemCategory.
                    glasses = (TableItemCategory)Values.GetEnumItem("4e50aeb375f5e5d48b890f707c362f36");
                }
                return glasses;
            }
        }

        public TableItems Items
        {
            get { return items; }
        }

        /// <summary>
        /// Null before the first SortItems call; afterwards holds only items matched by a server
        /// entry.
        /// </summary>
        public List<TableItem> SortedItems
        {
            get { return sortedItems; }
        }

        public CameraID TableCameraLocation
        {
            get { return tableCameraLocation; }
        }

        public Sprite Icon
        {
            get { return icon; }
        }

        public AudioItemReference ClickAudio
        {
            get { return clickAudio; }
        }

        /// <summary>
        /// Reorders this category's items to follow the server's entry order, dropping items that
        /// no entry names.
        /// </summary>
        public void SortItems(List<Entry> entries)
        {
            // Copies the serialized items into an array; a fresh list built from it serves as the
            // inner sequence of the join below.
            TableItem[] items = new TableItem[Items.Count];
            Items.CopyTo(items, 0);

            var itemNames = new List<string>();
            // LINQ orderby is a stable sort, so entries with equal Position keep their input
            // order.
            var serverItems = from x in entries orderby x.Position select x;
            foreach (var serverItem in serverItems)
            {
                var bundle = Spil.GameData.GetBundle(serverItem.BundleId);
                // Entries whose bundle cannot be found contribute no name and so pull no item into
                // the result.
                if (bundle != null)
                {
                    // Bundle names are lowercased, but the join compares strings exactly, so
                    // NameInSLOT must already be lowercase to match.
                    itemNames.Add(bundle.Name.ToLower());
                }
            }

            sortedItems = new List<TableItem>(items);
            // Inner join in the order of itemNames. For example, entries at positions 2 "Plate_A"
            // and 1 "Plate_B" give names ["plate_b", "plate_a"], so the item named "plate_b" comes
            // first. A name repeated by two entries puts its item in twice, and unmatched items
            // are dropped.
            sortedItems = (from name in itemNames 
                          join tableItem in sortedItems on name equals tableItem.ShopItem.NameInSLOT
                          select tableItem).ToList();
        }
    }
}
