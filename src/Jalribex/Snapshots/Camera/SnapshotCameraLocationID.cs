/*
 * Provides a fixed set of snapshot camera locations as static properties. Each one is loaded on
 * demand from the framework's enum registry and then cached. Values finds the
 * SnapshotCameraLocationIDs collection once through EnumRegistry.GetEnum, using a fixed key. Each
 * named property then asks that collection for its own item by a fixed key, casts it and keeps it
 * in a static field. A lookup that returns null is not cached, so the next access tries again.
 */
using Pelsara.Jalribex.Snapshots;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots.Camera
{
    public class SnapshotCameraLocationID : SnapshotID
    {
        #region Static Fields

        /// <summary>
        /// Cached collection shared by every property below; stays null until EnumRegistry returns
        /// a non-null result.
        /// </summary>
        private static Pelsara.Jalribex.Snapshots.Camera.SnapshotCameraLocationIDs values;

        /// <summary>
        /// Each field caches one item after its first successful lookup; a null field means that
        /// lookup has not yet succeeded.
        /// </summary>
        private static SnapshotCameraLocationID cuttingArea1;
        private static SnapshotCameraLocationID cuttingArea2;
        private static SnapshotCameraLocationID cuttingArea3;
        private static SnapshotCameraLocationID cuttingAreaRecipeDetails;
        private static SnapshotCameraLocationID productDisplay;
        private static SnapshotCameraLocationID cardCanvas;
        private static SnapshotCameraLocationID tableView;

        #endregion

        public static Pelsara.Jalribex.Snapshots.Camera.SnapshotCameraLocationIDs Values
        {
            get
            {
                // Because only a non-null result is stored, the registry is queried again on every
                // access while it keeps returning null.
                if (values == null)
                {
                    values = (Pelsara.Jalribex.Snapshots.Camera.SnapshotCameraLocationIDs)Framework.Enums.EnumRegistry.GetEnum("26f67d1ae4017d1458a8a31d2bc339bf");
                }
                return values;
            }
        }

        public static SnapshotCameraLocationID CuttingArea1
        {
            get
            {
                // Reading Values here also triggers the collection lookup; checking it first keeps
                // GetEnumItem from being called on a null collection, and the property then
                // returns null.
                if (cuttingArea1 == null && Values != null)
                {
                    // The explicit cast throws InvalidCastException if the stored item is not a
                    // SnapshotCameraLocationID.
                    cuttingArea1 = (SnapshotCameraLocationID)Values.GetEnumItem("75504532fafe9c3468ce01e8af7cc991");
                }
                return cuttingArea1;
            }
        }

        public static SnapshotCameraLocationID CuttingArea2
        {
            get
            {
                if (cuttingArea2 == null && Values != null)
                {
                    cuttingArea2 = (SnapshotCameraLocationID)Values.GetEnumItem("48da1f7be22ca18449115ae56ba216f3");
                }
                return cuttingArea2;
            }
        }

        public static SnapshotCameraLocationID CuttingArea3
        {
            get
            {
                // Same pattern as the properties above, with its own key; a null result from
                // GetEnumItem leaves the field null for a retry.
                if (cuttingArea3 == null && Values != null)
                {
                    cuttingArea3 = (SnapshotCameraLocationID)Values.GetEnumItem("dcfcadb366eace548a5a6fd98af5fa69");
                }
                return cuttingArea3;
            }
        }

        public static SnapshotCameraLocationID CuttingAreaRecipeDetails
        {
            get
            {
                if (cuttingAreaRecipeDetails == null && Values != null)
                {
                    cuttingAreaRecipeDetails = (SnapshotCameraLocationID)Values.GetEnumItem("4fae8741e5b916449b53a03dc93ca2e3");
                }
                return cuttingAreaRecipeDetails;
            }
        }

        public static SnapshotCameraLocationID ProductDisplay
        {
            get
            {
                if (productDisplay == null && Values != null)
                {
                    productDisplay = (SnapshotCameraLocationID)Values.GetEnumItem("7c13ac781d065a64d8393d6eba7b21c2");
                }
                return productDisplay;
            }
        }
        
        public static SnapshotCameraLocationID CardCanvas
        {
            get
            {
                if (cardCanvas == null && Values != null)
                {
                    // Each key is distinct, so each property resolves to its own item in the
                    // collection.
                    cardCanvas = (SnapshotCameraLocationID)Values.GetEnumItem("28f782960d236f249924643381984e5d");
                }
                return cardCanvas;
            }
        }

        public static SnapshotCameraLocationID TableView
        {
            get
            {
                if (tableView == null && Values != null)
                {
                    // Like every item property here, this returns null, without throwing, when
                    // Values cannot be resolved.
                    tableView = (SnapshotCameraLocationID)Values.GetEnumItem("100b3f20fb6b8df49833573b59e5ae57");
                }
                return tableView;
            }
        }
    }
}
