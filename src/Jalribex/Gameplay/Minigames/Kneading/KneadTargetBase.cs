using System;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Kneading
{
	/// <summary>
	/// A spot on the dough to tap before its time runs out: the sooner the tap, the better the
	/// performance (PlayerPerformanceUtility); a spot left untapped fails. Either way it goes back
	/// to the pool and reports once.
	/// </summary>
	public abstract class KneadTargetBase : MonoBehaviour
	{
		private float showTime;
		private float duration;
		private bool showing;
		private Action<KneadTargetBase, PlayerPerformance> onDisappear;

		/// <summary>
		/// The point of the dough this target marks.
		/// </summary>
		public abstract Vector3 WorldPosition { get; }

		public bool IsShowing { get { return showing; } }

		public void Show( float duration, Action<KneadTargetBase, PlayerPerformance> onDisappear )
		{
			this.duration = duration;
			this.onDisappear = onDisappear;
			showTime = Time.time;
			showing = true;
			gameObject.SetActive( true );
			OnShow( duration );
		}

		protected virtual void OnShow( float duration )
		{
			transform.localScale = Vector3.one;
		}

		/// <summary>
		/// The player tapped the target.
		/// </summary>
		protected void Tap()
		{
			if ( !showing )
			{
				return;
			}
			Disappear( PlayerPerformanceUtility.GetPerformanceByTime( showTime, duration ) );
		}

		private void Update()
		{
			if ( showing && Time.time - showTime >= duration )
			{
				Disappear( PlayerPerformance.Fail );
			}
		}

		private void Disappear( PlayerPerformance performance )
		{
			showing = false;
			Action<KneadTargetBase, PlayerPerformance> callback = onDisappear;
			onDisappear = null;
			SimplePool.Despawn( gameObject );
			if ( callback != null )
			{
				callback( this, performance );
			}
		}
	}
}
