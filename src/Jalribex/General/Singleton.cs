/*
 * Holds one lazily built instance per type argument T, created only after T's dependencies are
 * ready. The static constructor runs the first time Singleton<T> is touched and hands CreateObject
 * to the dependency wait. Once called, CreateObject builds T with new T() and registers it, which
 * runs and clears the queued WaitFor callbacks. Until then, Instance is null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.General {
	public abstract class Singleton<T> : ISingleton where T: class, new() {

		#region FIELDS

		/// <summary>
		/// Static, so each closed Singleton&lt;T&gt; keeps its own queue.
		/// </summary>
		private static List<Action> callbacks = new List<Action>();

		private static T instance;

		private static Action createObjectCallback;

		#endregion

		#region INIT AND DESTROY

		static Singleton() {
			if(Singleton<T>.createObjectCallback == null) {
				Singleton<T>.createObjectCallback = Singleton<T>.CreateObject;
			}
			Singleton<T>.WaitForDependencies(Singleton<T>.createObjectCallback);
		}

		protected Singleton() {}

		#endregion

		#region ACCESSORS

		public static T Instance {get{return Singleton<T>.instance;}}

		#endregion

		#region METHODS

		private static void CreateObject() {
			T instance = new T();
			Singleton<T>.RegisterInstance(instance);
		}

		protected static void RegisterInstance(T instance) {
			// Registering the same object again does nothing; a second, different object is logged
			// and ignored, so the first one is kept.
			if(Singleton<T>.instance == instance) return;

			if(Singleton<T>.instance != null) {
				Debug.LogErrorFormat("Registered instance of type {0} twice", typeof(T).Name);
				return;
			}		

			Singleton<T>.instance = instance;
			NotifyListeners();
		}

		private static void NotifyListeners() {
			for(int i = 0; i < Singleton<T>.callbacks.Count; i++) {
				Singleton<T>.callbacks[i]();
			}	

			Singleton<T>.callbacks.Clear();
		}

		public static void WaitFor(Action callback) {
			if(Singleton<T>.instance != null) {
				callback();
				return;
			}

			Singleton<T>.callbacks.Add(callback);
		}

		protected static void WaitForDependencies(Action callback){
			typeof(T).WaitForDependencies(callback);
		}

		#endregion
	
	}
}
