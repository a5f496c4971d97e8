/*
 * Exposes a Lenght count and looks up prefabs by index or by an IConvertible struct key, such as
 * an enum value.
 */
using UnityEngine;
using System;

namespace Pelsara.Pooling
{
	public interface IPoolController
	{
		int Lenght { get; }

		GameObject GetPrefab<T>( T type ) where T : struct, IConvertible;
		GameObject GetPrefab( int index );
	}
}
