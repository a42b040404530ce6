using System;

/// <summary>
/// Time helpers. Times are whole seconds since 1970-01-01 UTC, the unit the server uses for
/// item deadlines.
/// </summary>
public static class AFUtils
{
	static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>Current time in seconds since the epoch.</summary>
	public static int GetCurrentTime()
	{
		return (int)(DateTime.UtcNow - epoch).TotalSeconds;
	}

	/// <summary>Turns seconds since the epoch into a local DateTime.</summary>
	public static DateTime GetTime(int seconds)
	{
		return epoch.AddSeconds(seconds).ToLocalTime();
	}
}
