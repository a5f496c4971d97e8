/*
 * A List of reference types whose indexer setter, Add and Insert drop null items instead of
 * storing them, and log an error.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Loading
{
	public class NonNullList<T> : List<T> where T : class
	{
		public new T this[int index]
		{
			get { return base[index]; }
			set
			{
				// On null, the slot keeps its old value and no exception is raised.
				if (value == null)
				{
					Debug.LogError("Tried to add null-item");
					return;
				}
				base[index] = value;
			}
		}

		public new void Add(T item)
		{
			if (item == null)
			{
				Debug.LogError("Tried to add null-item");
				return;
			}
			base.Add(item);
		}

		public new void Insert(int index, T item)
		{
			if (item == null)
			{
				Debug.LogError("Tried to add null-item");
				return;
			}
			base.Insert(index, item);
		}
	}
}
