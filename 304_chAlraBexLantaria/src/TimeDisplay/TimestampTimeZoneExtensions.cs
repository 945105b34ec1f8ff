/*
 * Maps each of the three TimestampTimeZone values to its text from the resources and throws
 * NotSupportedException for any other value.
 */
using System;

namespace ch.AlraBex.Lantaria.TimeDisplay
{
    public static class TimestampTimeZoneExtensions
    {
        public static string ToLocalizedString(this TimestampTimeZone timestampTimeZone)
        {
            return timestampTimeZone switch
            {
                TimestampTimeZone.LocalComputerTime => Properties.Resources.TimestampTimeZone_LocalComputerTime,
                TimestampTimeZone.SiteTime => Properties.Resources.TimestampTimeZone_SiteTime,
                TimestampTimeZone.UtcTime => Properties.Resources.TimestampTimeZone_UtcTime,
                _ => throw new NotSupportedException($"TimestampTimeZone '{timestampTimeZone}' is not supported."),
            };
        }
    }
}
