/*
 * Contract for platform game services: logging in, showing leaderboard and achievement views,
 * submitting scores and reporting achievement progress. Score submission and achievement reporting
 * are each offered with and without a bool result callback.
 */
using System.Diagnostics.SymbolStore;
using UnityEngine;
using System;

namespace Pelsara.Jalribex.GameActivities
{
    public interface IGameActivitiesProvider
    {
        /// <summary>
        /// This is the ID that belongs to the Apple/Google leaderboard.
        /// </summary>
        string LeaderboardID { get; }

        bool IsLoggedIn { get; }
        /// <summary>
        /// callback defaults to null, so Login can be called without one; OnLoginEvent also carries
        /// a bool.
        /// </summary>
        void Login( System.Action<bool> callback = null );
        void ShowLeaderboard();
        void ShowAchievements();
        void SubmitScore(long score);
        void SubmitScore(long score, System.Action<bool> callback);
        void ReportAchievementProgress( string achievementID, double progress );
        void ReportAchievementProgress( string achievementID, double progress, System.Action<bool> callback );
        event System.Action<bool> OnLoginEvent;
    }
}
