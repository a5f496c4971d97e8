/*
 * One permanent item exists per TableItem value, built through the dynamic-enum generator. Its
 * display name comes from the table item. Its prefab is loaded from the table item's resource list
 * on first access and then cached.
 */
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.TableVisuals;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public class TableVisualsItem : Item<TableItem, TableVisualsItem>
	{
		private const string ITEMPREFIX = "tablevisuals";

		private TableItem tableItem;
		private GameObject prefab;

		private TableVisualsItem(TableItem tableItem)
		{
			this.tableItem = tableItem;
		}

		public TableItem TableItem { get { return tableItem; } }

		public override GameObject Prefab
		{
			get
			{
				// Unity's overloaded == also treats a destroyed object as null, so the first valid
				// resource prefab is loaded again whenever the cached one is missing or destroyed.
				if (prefab == null)
					prefab = tableItem.ResourcePrefabs.FirstOrDefault(o => o.IsValid).Get();

				return prefab;
			}
		}

		public override string DisplayName
		{
			get { return tableItem.DisplayName; }
		}

		/// <summary>
		/// The name joins the prefix, the table item's category name and the table item's name with
		/// underscores, all in lower case.
		/// </summary>
		public override string NameInSLOT { get { return (ITEMPREFIX + "_" + tableItem.Category.Name + "_" + tableItem.Name).ToLower(); } }
		public override ItemPersistenceType PersistenceType { get { return ItemPersistenceType.Permanent; } }

		public static void GenerateAllItems(List<Item> items)
		{
			GenerateAllItemsForDynEnum(items);
		}
	}
}
