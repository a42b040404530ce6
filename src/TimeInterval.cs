using UnityEngine;

/// <summary>
/// A clock for things done at a steady pace: StartTime and ResetTime start the wait, IsUpdateTime
/// tells whether the interval of a kind (TIMEITERVALTYPE) has passed since.
/// </summary>
public class TimeInterval
{
	public enum TIMEITERVALTYPE
	{
		/// <summary>
		/// Auto-fight's skill casts: one a second.
		/// </summary>
		TIMETYPE_USESKILLTICK,
	}

	private static readonly float[] Intervals = { 1f };

	private float mStart;

	public void StartTime()
	{
		mStart = Time.time;
	}

	public void ResetTime()
	{
		mStart = Time.time;
	}

	public bool IsUpdateTime(int type)
	{
		return Time.time - mStart >= Intervals[type];
	}
}
