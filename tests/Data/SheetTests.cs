using System;
using System.Linq;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.Tutorial;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Data
{
	[Collection( "Engine" )]
	public class SheetTests
	{
		[Fact]
		public void AnActionScoresByItsPerformanceFromTheSheetsScoreSettingsAndAlwaysPerfectInTheTutorial()
		{
			Jalribex.Tests.Start.TestGame.Boot();
			ScoreSettings rolling = Resources.Load<RollingSheet>( "Sheets/RollingSheet" )[0].ScoreSettings;
			// A new player plays the tutorial: every action counts as perfect.
			Assert.Equal( 12.5f, rolling.GetScoreFromPerformance( PlayerPerformance.Fail ) );
			Assert.Equal( 12.5f, rolling.GetScoreFromPerformance( PlayerPerformance.Good ) );

			TutorialSystem.Instance.SetPlayedTutorial( TutorialID.Values.Last() );
			Assert.Equal( 12.5f, rolling.GetScoreFromPerformance( PlayerPerformance.Perfect ) );
			Assert.Equal( 8.75f, rolling.GetScoreFromPerformance( PlayerPerformance.Great ) );
			Assert.Equal( 5f, rolling.GetScoreFromPerformance( PlayerPerformance.Good ) );
			Assert.Equal( 0f, rolling.GetScoreFromPerformance( PlayerPerformance.Fail ) );
			// Settings made from the sheet's stars for a count of actions (as peeling does): all perfect reach the maximum.
			var derived = new ScoreSettings( rolling.StarSettings, rolling.MaximumScore, 8 );
			Assert.Equal( 100f, derived.GetScoreFromPerformance( PlayerPerformance.Perfect ) * 8, 3 );
			Assert.Equal( 70f * 1.1f / 8, derived.GetScoreFromPerformance( PlayerPerformance.Great ), 3 );
			Assert.Equal( 40f * 1.1f / 8, derived.GetScoreFromPerformance( PlayerPerformance.Good ), 3 );
		}

		[Fact]
		public void MinigameScoreComesFromTheSheetsTimeBasedSettings()
		{
			EngineLoop.Reset();
			var sheet = Resources.Load<StrainingSheet>( "Sheets/StrainingSheet" );
			Assert.Equal( 1, sheet.Count );

			// 10 actions of at least 0.5 s after 5 s: fastest 10 s, three stars below 12.5 s, game over at 25 s.
			var settings = sheet[0].TimeBasedScoreSettings.CreateWithDuration( 5f, 10 );
			Assert.Equal( 100f, settings.GetScoreByTimePassed( 8f ) );
			Assert.Equal( 50f, settings.GetScoreByTimePassed( 17.5f ), 3 );
			Assert.Equal( 0f, settings.GetScoreByTimePassed( 30f ) );
			Assert.Equal( 3, settings.GetStarCountByTimePassed( 12f ) );
			Assert.Equal( 1, settings.GetStarCountByTimePassed( 16f ) );
			Assert.Equal( 0, settings.GetStarCountByTimePassed( 20f ) );
		}
	
		[Fact]
		public void PassiveStepScoreComesFromTheConfigRowOfItsTimer()
		{
			Jalribex.Tests.Start.TestGame.Boot();
			var config = Pelsara.Framework.Core.ServiceLocator.ServiceLocator.Instance.GetService<GameConfigService>();
			Assert.Equal( 120, config.GeneralSettings.CollectBlogMaxTime );
			var record = config.GetPassiveTimerRecord( "Timer..Baking.BakedPizza" );
			Assert.Equal( 120, record.Duration );
			// Collected at once: bonus A on top of the score; after 60 s bonus B; after 5 minutes none.
			Assert.Equal( 120f, record.GetScore( DateTime.Now ) );
			Assert.Equal( 110f, record.GetScore( DateTime.Now.AddSeconds( -60 ) ) );
			Assert.Equal( 100f, record.GetScore( DateTime.Now.AddMinutes( -5 ) ) );
			Assert.Equal( 2, record.GetStars( DateTime.Now.AddSeconds( -60 ) ) );
			Assert.Null( config.GetPassiveTimerRecord( "Timer.Unknown" ) );
		}
	}
}
