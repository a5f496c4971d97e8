/*
 * Gives a MonoBehaviour type T one registered scene instance that other code can fetch or wait
 * for. An instance registers itself in Awake and again when its dependencies become ready; the
 * second call is ignored because it passes the same object. If Instance is read before any
 * registration, it searches the scene with FindObjectOfType and registers the match, which runs
 * the queued WaitFor callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.General {
	public abstract class SingletonBehaviour<T> : DependingBehaviour, ISingleton where T : MonoBehaviour {

		#region FIELDS

		private static List<Action> callbacks = new List<Action>();

		#endregion

		#region STATIC FIELDS

		protected static T instance;

		#endregion

		#region ACCESSORS

		public static T Instance {get{
			var inst = SingletonBehaviour<T>.instance;
			// Casting to object compares the reference directly and skips UnityEngine.Object's
			// overloaded equality, so a destroyed instance that is still stored is returned
			// instead of starting a new search.
			if((object)inst == null) {
				inst = SingletonBehaviour<T>.FindObject();
			}
			return inst;
		}}

		#endregion

		#region METHODS

		protected virtual void Awake() {
			SingletonBehaviour<T>.RegisterInstance((T)(object)this);
		}

		private static T FindObject() {
			T find = UnityEngine.Object.FindObjectOfType<T>();
			if(find != null) {
				SingletonBehaviour<T>.RegisterInstance(find);
			}
			return SingletonBehaviour<T>.instance;
		}

		protected static void RegisterInstance(T instance) {
			if(SingletonBehaviour<T>.instance == instance) return;

			if(SingletonBehaviour<T>.instance != null) {
				Debug.LogErrorFormat(instance, "Registered instance of type {0} twice", typeof(T).Name);
				return;
			}		

			SingletonBehaviour<T>.instance = instance;
			NotifyListeners();
		}

		private static void NotifyListeners() {
			for(int i = 0; i < SingletonBehaviour<T>.callbacks.Count; i++) {
				SingletonBehaviour<T>.callbacks[i]();
			}	

			SingletonBehaviour<T>.callbacks.Clear();
		}

		public static void WaitFor(Action callback) {
			if(SingletonBehaviour<T>.instance != null) {
				callback();
				return;
			}

			SingletonBehaviour<T>.callbacks.Add(callback);
		}

		protected static void WaitForDependencies(Action callback){
			typeof(T).WaitForDependencies(callback);
		}

		protected override void OnDependenciesReady() {
			RegisterInstance((T)(object)this);
		}

		#endregion

	}
}
