using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Framework.Pooling
{
	/// <summary>
	/// The component the pool service hands out for a pooled object. Deactivate gives the object
	/// back to its pool, so a later Activate of the same prefab or pool reuses it.
	/// </summary>
	public class PoolItem : MonoBehaviour
	{
		public void Deactivate()
		{
			SimplePool.Despawn( gameObject );
		}
	}
}
