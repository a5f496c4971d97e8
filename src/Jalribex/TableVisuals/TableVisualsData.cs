/*
 * Holds the serializable table and item selection stored in player data and blog entries, and
 * exposes the items as loading dependencies. A new instance copies a theme's item list into its
 * own list, and SetItems copies again, so outside lists are never shared. Load and Unload do
 * nothing and IsLoaded is always true, so loading happens only through the items.
 */
using Pelsara.Jalribex.TableVisuals.Themes;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.ResourceAssets;

namespace Pelsara.Jalribex.TableVisuals
{
	[System.Serializable]
	public class TableVisualsData : ILoadableWithDependencies
	{
		[SerializeField]
		private Table table;

		[SerializeField]
		private List<TableItem> items;

		private ILoadable[] loadingDependencies;

		public TableVisualsData(TableTheme targetTheme)
		{
			this.table = targetTheme.Table;
			this.items = targetTheme.Items.ToList();
		}

		public Table Table { get { return table; } }
		public List<TableItem> Items { get { return items; } }

		public static TableVisualsData GenerateNew()
		{
			return new TableVisualsData(TableTheme.Empty);
		}

		/// <summary>
		/// Copies the list, so a caller's later edits do not reach the stored items.
		/// </summary>
		public void SetItems(List<TableItem> tableItems)
		{
			items = new List<TableItem>(tableItems);
		}

		public void Load()
		{
		}

		public void Unload()
		{
		}

		public bool IsLoaded { get { return true; } }
		public ILoadable[] LoadingDependencies
		{
			get
			{
				// The array is built once and kept, so it reflects the items present on first
				// access; Cast throws if an item is not an ILoadable.
				if (loadingDependencies == null)
				{
					if (items == null)
					{
						loadingDependencies = new ILoadable[0];
					}
					else
					{
						loadingDependencies = items.Cast<ILoadable>().ToArray();
					}
				}
				return loadingDependencies;
			}
		}
	}
}
