/*
 * Turns a TimeRangeOption into display text. Unspecified, LastXDuration, SpecifiedTimeRange and
 * All come back as their enum names, while the five "This…" options map to a lower-case
 * duration-unit string from Properties.Resources, with withSInBrackets choosing the bracketed
 * form. Every other value, such as the "Until…", "Next…" or "Last…" options, throws
 * ArgumentOutOfRangeException.
 */
using ch.AlraBex.Lantaria.Properties;
using System;

namespace ch.AlraBex.Lantaria
{
    public static class TimeRangeOptionExtension
    {
        /// <summary>
        /// Each "This…" option has two arms guarded on opposite values of the flag, so exactly one
        /// of them matches. For example, ThisMinute with the flag set yields
        /// DurationUnit_Minute_Brackets_LowerCase.
        /// </summary>
        public static string ToLocalizedString(this TimeRangeOption timeRangeOption, bool withSInBrackets = false) =>
            timeRangeOption switch
            {
                TimeRangeOption.Unspecified or TimeRangeOption.LastXDuration or TimeRangeOption.SpecifiedTimeRange or
                    TimeRangeOption.All => timeRangeOption.ToString(),
                TimeRangeOption.ThisMonth when !withSInBrackets => Properties.Resources.DurationUnit_Month_LowerCase,
                TimeRangeOption.ThisMonth when withSInBrackets => Properties.Resources.DurationUnit_Month_Brackets_LowerCase,
                TimeRangeOption.ThisWeek when !withSInBrackets => Properties.Resources.DurationUnit_Week_LowerCase,
                TimeRangeOption.ThisWeek when withSInBrackets => Properties.Resources.DurationUnit_Week_Brackets_LowerCase,
                TimeRangeOption.Today when !withSInBrackets => Properties.Resources.DurationUnit_Day_LowerCase,
                TimeRangeOption.Today when withSInBrackets => Properties.Resources.DurationUnit_Day_Brackets_LowerCase,
                TimeRangeOption.ThisHour when !withSInBrackets => Properties.Resources.DurationUnit_Hour_LowerCase,
                TimeRangeOption.ThisHour when withSInBrackets => Properties.Resources.DurationUnit_Hour_Brackets_LowerCase,
                TimeRangeOption.ThisMinute when !withSInBrackets => Properties.Resources.DurationUnit_Minute_LowerCase,
                TimeRangeOption.ThisMinute when withSInBrackets => Properties.Resources.DurationUnit_Minute_Brackets_LowerCase,
                _ => throw new ArgumentOutOfRangeException(nameof(timeRangeOption))
            };
    }
}
