#nullable disable
namespace System;

public static partial class StringEx
{
	public static string TrimStart(this string text, string prefix)
	{
		if (string.IsNullOrEmpty(prefix) || !text.StartsWith(prefix))
		{
			return text;
		}

		return text.Substring(prefix.Length);
	}
}
