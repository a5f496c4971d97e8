/*
 * Holds a named boolean flag in memory that can be read or set, and used directly wherever a bool
 * is expected.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Pelsara.Jalribex.Tools
{
	public class DevelopmentConfigItem
	{
		private bool runtimeValue;

		private string key;

		public bool Value
		{
			get
			{
				return this.runtimeValue;
			}
			set
			{
				this.runtimeValue = value;
			}
		}

		public DevelopmentConfigItem(string key)
		{
			this.key = key;
		}

		/// <summary>
		/// A null item throws NullReferenceException here, not false.
		/// </summary>
		public static implicit operator bool(DevelopmentConfigItem item)
		{
			return item.Value;
		}
	}
}
