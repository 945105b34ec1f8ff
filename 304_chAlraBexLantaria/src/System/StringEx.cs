/*
 * Small string helpers for quoting, wrapping, shortening and testing characters.
 */
#nullable disable
namespace System;

using System.Linq;

public static partial class StringEx
{

	public static string Quote(this string dataSource)
	{
		// agrega comillas dobles a una cadena
		dataSource = dataSource.Replace("\\", "\\\\");
		// Backslashes are already doubled here, so a\b comes out as "a\\b".
		return dataSource.Surround('"');
	}

	public static string Surround(this string text, char c)
	{
		return c + text + c;
	}

	public static string Surround(this string text, char c1, char c2)
	{
		return c1 + text + c2;
	}

	public static string Truncate(this string text, int length)
	{
		if (text.Length <= length)
		{
			return text;
		}

		// Keeps the first length characters, so "abcdef" with 3 gives "abc". A negative length
		// throws.
		return text.Substring(0, length);
	}

	public static string TrimEnd(this string text, string suffix)
	{
		// Only one trailing occurrence is removed, so "abab" with "ab" gives "ab".
		if (string.IsNullOrEmpty(suffix) || !text.EndsWith(suffix))
		{
			return text;
		}

		return text.Substring(0, text.Length - suffix.Length);
	}

	public static bool ContainsChar(this string text, string chars)
	{
		foreach (var c in chars)
		{
			if (text.IndexOf(c) >= 0)
			{
				return true;
			}
		}
		return false;
	}

	public static bool HasOnlyLettersOrDigits(this string text)
	{
		// Null or empty text passes the check.
		if (string.IsNullOrEmpty(text))
		{
			return true;
		}

		foreach (var c in text)
		{
			if (!char.IsLetterOrDigit(c))
			{
				return false;
			}
		}
		return true;
	}
}
