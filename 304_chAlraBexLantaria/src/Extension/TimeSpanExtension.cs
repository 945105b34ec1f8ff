/*
 * Formats durations as localized text and shifts times of day between local time and UTC.
 * ToLocalizedLongString lists every nonzero unit from months down, and ToLocalizedString gives one
 * rounded value in the largest unit reached. Both count a month as 31 days and a week as 7, format
 * the absolute value, and prefix a minus for negative input. The time-of-day conversions anchor
 * the value to the current date so that day's offset applies.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Extension
{
    public static class TimeSpanExtension
    {
        public static string ToLocalizedLongString(this TimeSpan timeSpan, bool limitToHundredMilliseconds = false)
        {
            // Duration throws OverflowException for TimeSpan.MinValue, which has no positive
            // counterpart.
            TimeSpan duration = timeSpan.Duration();

            string decimalPoint = string.Empty;

            // Replaces the milliseconds with a truncated tenths digit on the seconds, so 2 s 350
            // ms gives 2.3 seconds. Below 100 ms nothing is added, and the milliseconds are
            // dropped once the duration reaches a second.
            if (limitToHundredMilliseconds && duration.Milliseconds >= 100)
            {
                decimalPoint = '.' + duration.Milliseconds.ToString(LantariaCultureInfo.CurrentCulture).First().ToString();
            }

            var formattedInTimeSpan = string.Empty;

            // For example, 10 days 2 hours 5 seconds gives the counts 1, 3, 2 and 5 for weeks,
            // days, hours and seconds. Milliseconds appear when nonzero without the limit, or
            // whenever the whole duration is under a second, so zero gives "0" with the
            // millisecond unit.
            formattedInTimeSpan = string.Format("{0}{1}{2}{3}{4}{5}{6}",
                                                duration.Days >= 31 ? (duration.Days / 31) + " " + (duration.Days.Equals(31) ? Properties.Resources.DurationUnit_Month_LowerCase : Properties.Resources.DurationUnit_Months) + " " : string.Empty,
                                                duration.Days % 31 >= 7 ? (duration.Days % 31 / 7) + " " + (duration.Days.Equals(7) ? Properties.Resources.DurationUnit_Week_LowerCase : Properties.Resources.DurationUnit_Weeks) + " " : string.Empty,
                                                duration.Days % 7 >= 1 ? (duration.Days % 7) + " " + (duration.Days.Equals(1) ? Properties.Resources.DurationUnit_Day_LowerCase : Properties.Resources.DurationUnit_Days) + " " : string.Empty,
                                                duration.Hours > 0 ? (duration.Hours) + " " + (duration.Hours.Equals(1) ? Properties.Resources.DurationUnit_Hour_LowerCase : Properties.Resources.DurationUnit_Hours) + " " : string.Empty,
                                                duration.Minutes > 0 ? (duration.Minutes) + " " + (duration.Minutes.Equals(1) ? Properties.Resources.DurationUnit_Minute_LowerCase : Properties.Resources.DurationUnit_Minutes) + " " : string.Empty,
                                                duration.Seconds > 0 ? (duration.Seconds) + decimalPoint + " " + (duration.Seconds.Equals(1) && string.IsNullOrEmpty(decimalPoint) ? Properties.Resources.DurationUnit_Second_LowerCase : Properties.Resources.DurationUnit_Seconds) + " " : string.Empty,
                                                ((duration.Milliseconds > 0 && !limitToHundredMilliseconds) || duration.TotalMilliseconds < 1000) ? (duration.Milliseconds + " " + (duration.Milliseconds.Equals(1) ? Properties.Resources.DurationUnit_Millisecond_LowerCase : Properties.Resources.DurationUnit_Millisconds)) : string.Empty
                                               );

            if (string.IsNullOrEmpty(formattedInTimeSpan))
            {
                formattedInTimeSpan = "0 " + Properties.Resources.DurationUnit_Seconds;
            }

            formattedInTimeSpan = formattedInTimeSpan.Trim();
                       
            // The sign comes from the original value and is separated by a space, giving "- "
            // followed by the text.
            return timeSpan.TotalMilliseconds < 0 ? "- " + formattedInTimeSpan : formattedInTimeSpan;
        }

        public static string ToLocalizedString(this TimeSpan timeSpan)
        {
            string sign = string.Empty;
            if (timeSpan.TotalMilliseconds < 0)
            {
                sign = "-";
            }

            TimeSpan duration = timeSpan.Duration();
            double value;
            string unit;

            // Only the first unit the duration reaches is used, rounded to one decimal: 10 days
            // gives 1.4 weeks, and 7.2 days rounds to 1.0 weeks and takes the singular unit.
            if (duration.TotalDays >= 31)
            {
                value = Math.Round(duration.TotalDays / 31, 1);
                unit = value.Equals(1d) ? Properties.Resources.DurationUnit_Month_LowerCase : Properties.Resources.DurationUnit_Months;
            }
            else if (duration.TotalDays >= 7)
            {
                value = Math.Round(duration.TotalDays / 7, 1);
                unit = value.Equals(1d) ? Properties.Resources.DurationUnit_Week_LowerCase : Properties.Resources.DurationUnit_Weeks;
            }
            else if (duration.TotalDays >= 1)
            {
                value = Math.Round(duration.TotalDays, 1);
                unit = value.Equals(1d) ? Properties.Resources.DurationUnit_Day_LowerCase : Properties.Resources.DurationUnit_Days;
            }
            else if (duration.TotalHours >= 1)
            {
                value = Math.Round(duration.TotalHours, 1);
                unit = value.Equals(1d) ? Properties.Resources.DurationUnit_Hour_LowerCase : Properties.Resources.DurationUnit_Hours;
            }
            else if (duration.TotalMinutes >= 1)
            {
                value = Math.Round(duration.TotalMinutes, 1);
                unit = value.Equals(1d) ? Properties.Resources.DurationUnit_Minute_LowerCase : Properties.Resources.DurationUnit_Minutes;
            }
            else if (duration.TotalSeconds >= 1)
            {
                value = Math.Round(duration.TotalSeconds, 1);
                unit = value.Equals(1d) ? Properties.Resources.DurationUnit_Second_LowerCase : Properties.Resources.DurationUnit_Seconds;
            }
            else
            {
                value = Math.Round(duration.TotalMilliseconds, 1);
                unit = value.Equals(1d) ? Properties.Resources.DurationUnit_Millisecond_LowerCase : Properties.Resources.DurationUnit_Millisconds;
            }

            // The number uses double's default ToString, so it follows the current culture's
            // decimal separator, and the minus sign is attached directly.
            string durationInTimeSpan = sign + value + " " + unit;
            
            return durationInTimeSpan;
        }

        public static TimeSpan ConvertLocalToUtcTime( this TimeSpan timeSpan )
        {
            // Only the time of day of the converted moment is returned, so results wrap past
            // midnight: with an offset of +1 hour, 00:30 gives 23:30.
            DateTime timeOfYear = LantariaEnvironment.Instance.NowLocal.Date.Add( timeSpan );
            DateTime timeOfYearUtc = timeOfYear.ToUniversalTime();

            return timeOfYearUtc.TimeOfDay;
        }

        public static TimeSpan ConvertUtcToLocal( this TimeSpan timeSpan )
        {
            // Anchored on the date of Now rather than NowLocal. ToLocalTime is applied and only
            // the time of day is kept, so results that cross midnight wrap the same way.
            DateTime timeOfYear = LantariaEnvironment.Instance.Now.Date.Add( timeSpan );
            DateTime timeOfYearLocal = timeOfYear.ToLocalTime();

            return timeOfYearLocal.TimeOfDay;
        }

        public static TimeSpan FromSecondsWithMaximumPrecision(this double seconds)
        {
            // Rounds to the nearest 100 ns tick, so 1.23456789 s gives 12,345,679 ticks;
            // Math.Round's default sends exact halves to the even tick.
            return TimeSpan.FromTicks(((long)Math.Round(seconds * 10000000.0, 0)));
        }
    }
}
