using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.Sheets
{
	/// <summary>
	/// Asset holding the rows of one worksheet, in sheet order. documentName and worksheetName name
	/// the spreadsheet the rows were imported from; the game reads only the rows.
	/// </summary>
	[Serializable]
	public abstract class Sheet<TRecord> : ScriptableObject, IEnumerable<TRecord>
	{
		[SerializeField]
		protected string documentName;

		[SerializeField]
		protected string worksheetName;

		[SerializeField]
		protected List<TRecord> records = new List<TRecord>();

		public int Count
		{
			get { return records.Count; }
		}

		public TRecord this[int index]
		{
			get { return records[index]; }
		}

		public IEnumerator<TRecord> GetEnumerator()
		{
			return records.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
