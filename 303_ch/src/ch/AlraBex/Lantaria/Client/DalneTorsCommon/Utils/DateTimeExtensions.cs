/*
 * Formats a DateTime as one string made of date, time zone offset, separator, time and
 * milliseconds, each part using a string-table pattern and LantariaCultureInfo.CurrentCulture.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
    public static class DateTimeExtensions
    {
        private const string FULL_UNIVERSAL_TIME_STRING_FORMAT = "{0}{1}{2}{3} {4}";
        public static string ToFullUniversalTimeString(this DateTime time, bool displayTimeZoneInfo, bool displayInTwoRows, bool displayDate)
        {

            string dateLineBreak = string.Empty;
            // The separator is set only when the date is shown, so without a date displayInTwoRows
            // has no effect.
            if (displayDate)
            {
                dateLineBreak = displayInTwoRows ? StringTable.Get(9691) : StringTable.Get(9669);
            }
            var timeZoneInfo = displayTimeZoneInfo ? String.Format(Properties.Resources.DateTimeExtension_TimeZoneInfo, DateTimeExtension.GetTimeOffset(time)) : string.Empty;
            var date = displayDate ? time.ToString(StringTable.Get(9689), LantariaCultureInfo.CurrentCulture) : string.Empty;
            var timeString = time.ToString(StringTable.Get(9695), LantariaCultureInfo.CurrentCulture);
            var milliseconds = time.ToString(StringTable.Get(9693), LantariaCultureInfo.CurrentCulture);
            // Parts that are switched off are passed as empty strings into template slots 0 to 4.
            return String.Format(StringTable.Get(9681), date, timeZoneInfo, dateLineBreak, timeString, milliseconds);
        }
    }
}
