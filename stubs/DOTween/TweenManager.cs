// Replacement for DOTween (DG.Tweening): the manager that steps every running tween once a frame, from a hidden component on the stand-in engine's frames.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	internal static class TweenManager
	{
		private static readonly List<Tween> tweens = new List<Tween>();
		private static TweenRunner runner;

		internal static void Add( Tween t )
		{
			if( runner == null )
			{
				var go = new GameObject( "[DOTween]" );
				Object.DontDestroyOnLoad( go );
				runner = go.AddComponent<TweenRunner>();
			}
			tweens.Add( t );
		}

		internal static void Remove( Tween t ) { tweens.Remove( t ); }

		/// <summary>The running root tweens (not those nested in sequences).</summary>
		internal static Tween[] Active() { return tweens.ToArray(); }

		/// <summary>One frame: each tween steps by the scaled or, with SetUpdate(true), the unscaled frame time; one whose target was destroyed is killed.</summary>
		internal static void Update( float deltaTime, float unscaledDeltaTime )
		{
			foreach( Tween t in tweens.ToArray() )
			{
				if( !t.active )
					continue;
				if( t.target is Object o && o == null )
				{
					t.Kill();
					continue;
				}
				t.Step( t.unscaledTime ? unscaledDeltaTime : deltaTime );
			}
		}

		/// <summary>The engine went away (EngineLoop.Reset): every tween is dropped without callbacks.</summary>
		internal static void Clear()
		{
			foreach( Tween t in tweens )
				t.Deactivate();
			tweens.Clear();
			runner = null;
		}

		private sealed class TweenRunner : MonoBehaviour
		{
			private void Update() { TweenManager.Update( Time.deltaTime, Time.unscaledDeltaTime ); }
			private void OnDestroy() { if( runner == this ) Clear(); }
		}
	}
}
