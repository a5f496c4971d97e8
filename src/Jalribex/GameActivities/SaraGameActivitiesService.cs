namespace Pelsara.Jalribex.GameActivities
{
	/// <summary>
	/// The platform's leaderboards and achievements service, created and registered by
	/// GeneralServiceReporter; services that report achievements wait for it.
	/// </summary>
	public class SaraGameActivitiesService
	{
	}
}
