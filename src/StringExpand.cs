/// <summary>
/// String helpers.
/// </summary>
public static class StringExpand
{
	/// <summary>
	/// The string as an int, or defaultValue when it is null or not a whole number.
	/// </summary>
	public static int AFToInt(this string str, int defaultValue = 0)
	{
		int result;
		if (int.TryParse(str, out result))
			return result;
		return defaultValue;
	}
}
