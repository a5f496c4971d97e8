/*
 * MonoBehaviour that maps enum keys to pooled prefabs set in the inspector, and registers itself
 * with SimplePool for its enum type. On Awake it registers, builds the lookup dictionary and
 * preloads each prefab's pool; OnDestroy unregisters it. Prefabs are then fetched by enum value or
 * by dictionary position. BasePoolData holds one serialized prefab, its key and its preload
 * amount.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Pelsara.Pooling
{
	/// <summary>
	/// Описание   : Базвый класс для админа пула дочерних элементов.
	/// </summary>
	public abstract class BasePoolController<TData, TEnum> : MonoBehaviour, IPoolController
		where TData : BasePoolData<TEnum>
        where TEnum : struct, IConvertible
	{
		[SerializeField] private List<TData> data;

		// data dictionary
		private Dictionary<TEnum, TData> dataDictionary;

		/// <summary>
		/// Counts only the entries kept in the dictionary, so it can be smaller than the inspector
		/// list.
		/// </summary>
		public int Lenght => dataDictionary.Count;

		private void Awake(){
			SimplePool.RegisterPoolController<TEnum>( this );
			dataDictionary = new Dictionary<TEnum, TData>();

			foreach(TData el in data){
				// Entries whose key prints as "none" in any letter case, and later duplicates of a
				// key, are left out of the lookup. Every entry's prefab is still preloaded.
				if(el.Type.ToString().ToLower()!="none")if(!dataDictionary.ContainsKey(el.Type))dataDictionary.Add(el.Type, el);
				SimplePool.AddObjectsToPool(el.Prefab, el.PreloadAmount);
			}
		}

		private void OnDestroy()
		{
			SimplePool.UnregisterPoolController<TEnum>();
		}

		// get element by type
		public GameObject GetPrefab<T>(T type) where T:struct, IConvertible
		{
            // The cast through object succeeds only when T is TEnum at run time; any other type
            // throws InvalidCastException.
            if (dataDictionary.TryGetValue((TEnum)(object)type, out TData data))
            {
                return data.Prefab;
            }

			return null;
		}

		// get element by index (show in inspector)
		public GameObject GetPrefab(int index)
		{
			// The position follows dictionary enumeration order; an index outside 0 to Lenght-1
			// throws.
			var element = dataDictionary.ElementAt(index);

            var data = element.Value;

            return data.Prefab;
		}
	}

	/// <summary>
	/// Описание   : Базвый класс для структуры данных диспетчера пулот.
	/// </summary>
	[System.Serializable]
	public abstract class BasePoolData<T> where T : struct, IConvertible
	{
		[SerializeField] private GameObject prefab;
		[SerializeField] private T type;
		[SerializeField] private int preloadAmount;

		public GameObject Prefab => prefab;
		public T Type => type;
		public int PreloadAmount => preloadAmount;
	}
}
