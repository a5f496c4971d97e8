/*
 * Read-only contract for per-player statistics: session counts and lengths, days since last play,
 * purchase counts, and several float probabilities and percentiles.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Games.Stats {
	public interface PlayerStats  {
		float getAverageSessionLength();
		float getChurnProbability();
		int getDaysSinceLastPlayed();
		int getNumberOfPurchases();
		int getNumberOfSessions();
		float getSessionPercentile();
		float getSpendPercentile();
		float getSpendProbability();
		float getHighSpenderProbability();
		float getTotalSpendNext28Days();
	}

}
