/*
 * Maps each table item to the category that lists it. The lookup is built from
 * TableItemCategory.Values on first use and kept for the rest of the run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Pelsara.Framework.Enums;
using Pelsara.Jalribex.TableVisuals;

namespace Pelsara.Jalribex.TableVisuals
{
	[CreateAssetMenu( fileName = "TableItemCategories", menuName = "Database/TableItemCategories" )]
	public class TableItemCategories : Pelsara.Framework.Enums.Enum<TableItemCategory>
	{
		#region Private properties
		private static Dictionary<TableItem, TableItemCategory> tableItemToCategory;
		#endregion

		#region Public methods
		public static TableItemCategory GetCategoryForItem( TableItem tableItem )
		{
			InitializeCategoryIndex();
			// Throws KeyNotFoundException for an item that no category lists.
			return tableItemToCategory[tableItem];
		}
		#endregion

		#region Private methods
		private static void InitializeCategoryIndex()
		{
			// Built once, so categories or items changed after the first call are not reflected.
			if( tableItemToCategory != null )
			{
				return;
			}

			Dictionary<TableItem, TableItemCategory> index = new Dictionary<TableItem, TableItemCategory>();
			for( int i = 0; i < TableItemCategory.Values.Count; i++ )
			{
				TableItemCategory category = TableItemCategory.Values[i];
				for( int j = 0; j < category.Items.Count; j++ )
				{
					// Assignment rather than Add lets an item appear in several categories, and
					// the later category wins: an item in categories 0 and 2 maps to 2.
					index[category.Items[j]] = category;
				}
			}
			tableItemToCategory = index;
		}
		#endregion
	}
}
