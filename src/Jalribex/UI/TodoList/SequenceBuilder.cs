/*
 * Builds a DOTween sequence in which each added tween starts a fixed interval after the previous
 * one. For example, with an interval of 0.1 the tweens start at 0, 0.1 and 0.2. Play starts the
 * whole sequence.
 */
using DG.Tweening;

namespace Pelsara.Jalribex.UI.TodoList 
{
	public class SequenceBuilder
	{
		private float defaultDelayInterval;
		private Sequence sequence;
		private float currentDelayTime;
		private bool empty = true;

		public SequenceBuilder(float defaultDelayInterval)
		{
			this.defaultDelayInterval = defaultDelayInterval;
			this.sequence = DOTween.Sequence ();
		}

		public void AddSequence(Tween tween)
		{
			AddSequence (tween, defaultDelayInterval);
		}

		public void AddSequence(Tween tween, float delayInterval)
		{
			// Cant have a sequence with the first item have a delay
			if (empty) { empty = false; }
			else { currentDelayTime += delayInterval; }

			sequence.Insert (currentDelayTime, tween);
		}

		public Sequence Play()
		{
			return sequence.Play (); 
		}
		
	}
}
