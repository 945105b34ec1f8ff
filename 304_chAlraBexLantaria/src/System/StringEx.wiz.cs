#nullable disable
namespace System;

using System.Collections.Generic;
using System.Linq;
using LantariaResources = ch.AlraBex.Lantaria.Properties.Resources;

public static partial class StringEx
{
	public static string JoinWithAndXMore(this IEnumerable<string> items, int maxItems)
	{
		return items.JoinWithAndXMore(", ", maxItems);
	}

	public static string JoinWithAndXMore(this IEnumerable<string> items, string separator, int maxItems)
	{
		List<string> list = items.ToList();
		if (list.Count <= 1)
		{
			return string.Join(separator, list);
		}
		if (list.Count <= maxItems)
		{
			return string.Join(separator, list.Take(list.Count - 1)) + " " + LantariaResources.Word_And + " " + list[list.Count - 1];
		}
		return string.Join(separator, list.Take(maxItems)) + " " + LantariaResources.Word_And + " " + XMore(list.Count - maxItems);
	}

	public static string JoinWithNewLineXMore(this IEnumerable<string> items, int maxItems)
	{
		List<string> list = items.ToList();
		if (list.Count <= maxItems)
		{
			return string.Join(Environment.NewLine, list);
		}
		return string.Join(Environment.NewLine, list.Take(maxItems)) + Environment.NewLine + XMore(list.Count - maxItems);
	}

	private static string XMore(int count)
	{
		return LantariaResources.Pattern_XMore.Replace("x", count.ToString());
	}
}
