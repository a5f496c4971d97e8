/*
 * Holds a daily challenge quest whose reward box and objective are both created from a quest sheet
 * record. Its completion, recipe list and per-recipe state are all read from a
 * DailyChallengeObjective. Initialize must run before any of these members are used.
 */
using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.Sheets;

namespace Pelsara.Jalribex.Gameplay.Quests
{
	public class DailyChallengeQuest : Quest
	{
		public DailyChallengeQuest() : base(null)
		{
		}

		public override void Initialize(QuestsRecord record)
		{
			rewardBox = RewardBox.Generate(RewardBoxUsage.Quest, record.RewardBoxSize);
			objective = record.ObjectiveSettings.CreateObjective();
		}

		/// <summary>
		/// Null if the record created a different objective type, which makes Recipes and GetState
		/// throw.
		/// </summary>
		public DailyChallengeObjective Objective { get { return objective as DailyChallengeObjective; } }

		public override bool IsCompleted { get { return objective.IsCompleted; } }
		
		public override string StoryID { get { return "Daily"; } }

		public IList<Recipe> Recipes { get { return Objective.Recipes; } }

		public ObjectiveState GetState(Recipe recipe)
		{
			return Objective.GetState(recipe);
		}
	}
}
