/// <summary>
/// Formats a duration given in seconds as clock text: both formatters go through ToTimeSpan, and
/// the hours form puts a localized day count on its own line first.
/// </summary>
public static class FloatExtensions
{
	public static string TimeToStringMSS (this float value)
	{
		var time = value.ToTimeSpan ();
		// Hours are dropped, so 3700 seconds shows as "1:40".
		return time.Minutes + ":" + time.Seconds.ToString ("00");
	}

	public static string TimeToStringHHMMSS (this float value)
	{
		var time = value.ToTimeSpan ();

		var s = string.Empty;
		if (time.Days > 0) {
			s = time.Days + " " + ApplangaSDK.Unity.Applanga.GetQuantityString ("TimeDays", "Days", time.Days) + "\n";
		}

		return s + time.Hours.ToString ("00") + ":" + time.Minutes.ToString ("00") + ":" + time.Seconds.ToString ("00");
	}

	public static System.TimeSpan ToTimeSpan (this float value)
	{
		return System.TimeSpan.FromMilliseconds (value * 1000f);
	}

	public static System.TimeSpan ToTimeSpan (this int value)
	{
		return ((float)value).ToTimeSpan ();
	}
}
