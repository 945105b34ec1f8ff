/*
 * Turns time range options into a titled list of display lines for an options summary. The caller
 * passes the labels that prefix each value, and the option kind decides how many lines are built
 * and from which fields.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Properties;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    using Resources = ch.AlraBex.Lantaria.DataManagement.Common.Properties.Resources;
    /// <summary>
    /// Pairs a group title with its display lines; Options is null until it is set.
    /// </summary>
    public class OptionGroupSummary
    {
        public String GroupTitle { get; set; }

        public List<String> Options { get; set; }
    }

    public static class OptionsSummaryHelper
    {
        public static OptionGroupSummary GetTimeOptionsSummary(TimeRangeOptions timeRangeOptions, String relativeTimeRangeAllLabel, String relativeTimeRangeLastLabel, String relativeTimeRangeThisLabel, String relativeTimeRangeFromLabel, String relativeTimeRangeToLabel, Boolean isApplicable = true)
        {
            OptionGroupSummary summary = new OptionGroupSummary { GroupTitle = Resources.DataRepositoryOperationsOptions_Time_options };

            // Options that do not apply, or are missing, give a single "not applicable" line
            // instead of values.
            if (isApplicable== false || timeRangeOptions == null)
            {
                summary.Options = new List<String> { Resources.NotApplicable };
                return summary;
            }
 
            // An option value not listed below leaves Options null in the returned summary.
            switch (timeRangeOptions.TimeRangeOption)
            {
                case TimeRangeOption.All:
                    summary.Options = new List<String> { relativeTimeRangeAllLabel };
                    break;
                case TimeRangeOption.LastXDuration:
                    // Builds two lines: the last label with the localized duration, then the
                    // align-to-full-periods label followed by yes or no.
                    summary.Options = new List<String> { relativeTimeRangeLastLabel + timeRangeOptions.LastXValue.ToLocalizedString(), Resources.DataRepositoryOperationsOptions_Align_to_full_periods__ + (timeRangeOptions.AlignRelativeTimePeriods ? Resources.DataRepositoryOperationsOptions_Yes : Resources.DataRepositoryOperationsOptions_No)};
                    break;     
                // These five relative periods share one line: the this label followed by the
                // localized option name.
                case TimeRangeOption.ThisHour:
                case TimeRangeOption.Today:
                case TimeRangeOption.ThisWeek:
                case TimeRangeOption.ThisMonth:
                case TimeRangeOption.ThisYear:
                    summary.Options = new List<String> { relativeTimeRangeThisLabel + timeRangeOptions.TimeRangeOption.ToLocalizedString(false) };
                    break;
                case TimeRangeOption.SpecifiedTimeRange:
                    // Both bounds are converted to local time and formatted with the current
                    // culture, one line each.
                    summary.Options = new List<String>
                    {
                        relativeTimeRangeFromLabel + timeRangeOptions.FromTime.ToLocalTime().ToString(LantariaCultureInfo.CurrentCulture),
                        relativeTimeRangeToLabel + timeRangeOptions.ToTime.ToLocalTime().ToString(LantariaCultureInfo.CurrentCulture)
                    };
                    break;
            }
            return summary;
        }
    }
}
