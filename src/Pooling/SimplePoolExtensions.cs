using UnityEngine;

namespace Pelsara.Pooling
{
	public static class SimplePoolExtensions
	{
		/// <summary>
		/// The copy is parented beside the prefab with its local transform values kept, then
		/// activated.
		/// </summary>
		public static T GetFromPoolAsSibling<T>(this T prefab) where T : Component
		{
			var t = SimplePool.Spawn(prefab.gameObject).GetComponent<T>();
			t.transform.SetParent(prefab.transform.parent, false);
			t.gameObject.SetActive(true);
			return t;
		}
	}
}
