using System;

namespace ch.AlraBex.Lantaria;

public static partial class DateTimeExtension
{
	public static bool IsInRangeWithMarginTimespan(this DateTime dateTime, DateTime reference, TimeSpan margin)
	{
		return Math.Abs((dateTime - reference).Ticks) <= Math.Abs(margin.Ticks);
	}
}
