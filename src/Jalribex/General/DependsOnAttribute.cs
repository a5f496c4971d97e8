/*
 * Defers a callback until every type listed in DependsOn attributes on a class or interface is
 * available. WaitFor collects all such attributes on a type, including those inherited from base
 * classes, and asks each one to wait for its listed types. Each attribute keeps readiness flags
 * for its own types, and the outer method keeps one flag per attribute; the callback fires once
 * every flag is set. A listed type that implements ISingleton is awaited through its public static
 * WaitFor(Action), found by reflection. Any other type is awaited through
 * ServiceLocator.Instance.WaitForInstance.
 */
using System;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine.Scripting;

namespace Pelsara.Jalribex.General {
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = true)]
	public class DependsOnAttribute : PreserveAttribute {

		#region CONSTANTS

		/// <summary>
		/// Reflection looks up a public static method with this name that takes a single Action
		/// parameter, the shape that Singleton and SingletonBehaviour expose.
		/// </summary>
		private const string SINGLETON_WAIT_FOR_METHOD_NAME = "WaitFor";

		#endregion

		#region FIELDS

		private Type[] types;

		#endregion

		#region INIT AND DESTROY

		public DependsOnAttribute(params Type[] types) {			
			this.types = types;
		}

		#endregion

		#region METHODS

		public void WaitForDependencies(Action callback) {
			var typesReady = new bool[types.Length];

			for(var i = 0; i < types.Length; i++) {
				// Copied on each iteration so that each closure marks its own slot rather than the
				// loop's final index.
				var typeIndex = i;
				WaitForDependency(types[typeIndex], () => {
					typesReady[typeIndex] = true;

					var ready = true;

					for(var j = 0; j < typesReady.Length; j++) {
						if(typesReady[j]) continue;

						ready = false;
						break;
					}

					if(!ready) return;

					// Nulled after the first call, so if a dependency signals again after all are
					// ready, the callback does not run a second time.
					if(callback != null) {
						callback(); 
						callback = null;
					}
				});
			}
		}

		public static void WaitFor<T>(T obj, Action callback) where T : class {
			var type = obj.GetType();			
			WaitFor(type, callback);
		}

		public static void WaitFor(Type type, Action callback) {
			// Passing inherit true also returns attributes declared on base classes, and
			// AllowMultiple lets one type carry several of them.
			var attributes = type.GetCustomAttributes(typeof(DependsOnAttribute), true);
			if(attributes.Length == 0) {
				callback();
			} else {
				var attributesReady = new bool[attributes.Length];

				for(var i = 0; i < attributes.Length; i++) {
					var attributeIndex = i;
					((DependsOnAttribute)attributes[i]).WaitForDependencies(() => {
						attributesReady[attributeIndex] = true;

						var ready = true;
						for(var j = 0; j < attributesReady.Length; j++) {
							if(!attributesReady[j]) {
								ready = false;
								break;
							}
						}

						if(ready) {
							callback();
						}
					});
				}      
			}
		}

		private static void WaitForDependency(Type type, Action callback) {
			// The interface check picks the route: singletons signal through their own static
			// WaitFor, and other types go through the service locator, whose two callback
			// arguments are ignored here.
			if(type.GetInterfaces().Contains(typeof(ISingleton))) {
				WaitForSingleton(type, callback);
			} else {
				ServiceLocator.Instance.WaitForInstance(type, (_, __) => callback());
			}
		}

		private static void WaitForSingleton(Type type, Action callback) {
			var method = type.GetMethod(SINGLETON_WAIT_FOR_METHOD_NAME, 
				System.Reflection.BindingFlags.Static 
				| System.Reflection.BindingFlags.Public 
				| System.Reflection.BindingFlags.FlattenHierarchy,
				null,
				new[]{ typeof(Action) },
				null
			);
			method.Invoke(null, new object[]{ callback });
		}

		#endregion
	
	}
}
