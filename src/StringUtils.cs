using System;
using System.Globalization;
using System.Text;

/// <summary>
/// String helpers; null comes back as null.
/// </summary>
public static class StringUtils
{
	/// <summary>The first count characters, or the whole string when it is shorter.</summary>
	public static string GetFirst(string s, int count)
	{
		if (s == null) return null;
		return s.Length <= count ? s : s.Substring(0, count);
	}

	/// <summary>The last count characters, or the whole string when it is shorter.</summary>
	public static string GetLast(string s, int count)
	{
		if (s == null) return null;
		return s.Length <= count ? s : s.Substring(s.Length - count);
	}

	/// <summary>The value rounded to a whole number with a space between thousands: 1234567 gives "1 234 567".</summary>
	public static string ToDigitString(double value)
	{
		var format = new NumberFormatInfo { NumberGroupSeparator = " ", NumberDecimalDigits = 0 };
		return Math.Round(value).ToString("N0", format);
	}

	/// <summary>Drops control characters and characters outside the basic plane (such as emoji).</summary>
	public static string restrict(string s)
	{
		if (s == null) return null;
		var result = new StringBuilder(s.Length);
		foreach (char c in s)
			if (!char.IsControl(c) && !char.IsSurrogate(c)) result.Append(c);
		return result.ToString();
	}

	/// <summary>Removes white space at both ends and turns inner runs of white space into one space.</summary>
	public static string simpleTrim(string s)
	{
		if (s == null) return null;
		return string.Join(" ", s.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
	}
}
