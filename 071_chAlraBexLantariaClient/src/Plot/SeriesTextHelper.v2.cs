using System;

namespace ch.AlraBex.Lantaria.Client.Plot;

public static partial class SeriesTextHelper
{
    public static string GetTimeRangeText(DateTime begin, DateTime end)
    {
        return GetTimeRangeText(begin, end, true);
    }
}
