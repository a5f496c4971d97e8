/*
 * Countable objective for daily challenges: each completion event adds one, whichever challenge it
 * was. The subscription lasts from RegisterEvents until UnregisterEvents, and no content is
 * generated.
 */
using Pelsara.Jalribex.Gameplay.Quests;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
	public class CompleteDailyChallengesObjective : CountableObjective
	{
		public override string Description
		{
			get
			{
				return string.Format( "Complete {0} daily challenges", requiredCount );
			}
		}

		public override ObjectiveType Type
		{
			get
			{
				return ObjectiveType.CompleteDailyChallenges;
			}
		}

		protected override void GenerateContent()
		{
		}

		protected override void RegisterEvents()
		{
			Events.DailyChallenge.OnCompleted += OnDailyChallengeCompleted;
		}

		protected override void UnregisterEvents()
		{
			Events.DailyChallenge.OnCompleted -= OnDailyChallengeCompleted;
		}

		private void OnDailyChallengeCompleted( DailyChallengeQuest obj )
		{
			Obtain( 1 );
		}
	}
}
