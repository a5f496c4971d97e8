/*
 * Extension methods that forward spawn and despawn calls on prefabs and instances to SimplePool.
 */
using UnityEngine;

namespace Pelsara.Pooling
{
	public static class SimplePoolExtensions
	{
		public static T GetFromPoolAsSibling<T>(this T prefab) where T : Component
		{
			var t = SimplePool.Spawn(prefab.gameObject).GetComponent<T>();
			// Places the spawned copy beside the prefab under the same parent, keeping its local
			// transform values because worldPositionStays is false, then activates it.
			t.transform.SetParent(prefab.transform.parent, false);
			t.gameObject.SetActive(true);
			return t;
		}

		public static GameObject Spawn(this GameObject prefab)
		{
			return SimplePool.Spawn(prefab);
		}

		public static T Spawn<T>(this T prefab, Transform parent) where T : Component
		{
			return SimplePool.Spawn(prefab, parent);
		}

		public static void Despawn(this GameObject instance)
		{
			SimplePool.Despawn(instance);
		}

		public static void Despawn<T>(this T component) where T : Component
		{
			SimplePool.Despawn(component);
		}
	}
}
