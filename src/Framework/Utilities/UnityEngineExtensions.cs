using System;
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Routines;

namespace UnityEngine
{
	/// <summary>
	/// Shorthands for engine objects, in the engine's namespace so every file that uses UnityEngine has them.
	/// </summary>
	public static class UnityEngineExtensions
	{
		/// <summary>
		/// True for a missing or destroyed object (the engine's == null).
		/// </summary>
		public static bool IsNull( this Object target )
		{
			return target == null;
		}

		/// <summary>
		/// Puts the transform at its parent's origin with no rotation and unit scale.
		/// </summary>
		public static void ResetLocal( this Transform transform )
		{
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.one;
		}

		public static void SetLayerRecursive( this GameObject gameObject, int layer )
		{
			gameObject.layer = layer;
			foreach( Transform child in gameObject.transform )
			{
				child.gameObject.SetLayerRecursive( layer );
			}
		}

		public static IEnumerable<Transform> GetChildren( this Transform transform )
		{
			foreach( Transform child in transform )
			{
				yield return child;
			}
		}

		public static void SetAllChildrenActive( this Transform transform, bool active )
		{
			foreach( Transform child in transform )
			{
				child.gameObject.SetActive( active );
			}
		}

		/// <summary>
		/// Stops the system and its children and clears their particles, ready to play from the start.
		/// </summary>
		public static void Reset( this ParticleSystem particleSystem )
		{
			particleSystem.Stop( true );
			particleSystem.Clear( true );
		}

		public static void SetEmissionRate( this ParticleSystem particleSystem, float rate )
		{
			ParticleSystem.EmissionModule emission = particleSystem.emission;
			emission.rateOverTime = rate;
		}

		/// <summary>
		/// Runs the action once the Animator is initialised (it has a controller and is active); dropped if the Animator is destroyed first.
		/// </summary>
		public static void OnInitialisation( this Animator animator, Action action )
		{
			Routine.Start( WaitForInitialisation( animator, action ) );
		}

		private static IEnumerator WaitForInitialisation( Animator animator, Action action )
		{
			while( animator != null && !animator.isInitialized )
			{
				yield return null;
			}
			if( animator != null )
			{
				action();
			}
		}
	}
}
