using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    [Serializable]
    public class ExportTimeRangeOptions : TimeRangeOptionsBase
    {
        public IEnumerable<TimeRange> DefaultTimeRanges { get; }

        public ExportTimeRangeOptions(IEnumerable<TimeRange> defaultTimeRanges)
        {
            DefaultTimeRanges = defaultTimeRanges;
            // The defaults give a one hour window ending now, so switching to a relative or
            // absolute option still has usable values.
            TimeRangeOption = TimeRangeOption.SpecifiedTimeRange;
            LastXValue = new Duration(1, DurationUnit.Hour);
            ToTime = LantariaEnvironment.Instance.Now;
            FromTime = ToTime - TimeSpan.FromHours(1);
        }

        /// <summary>
        /// Calculates the time range in UTC time whereas all time properties are defined in local system time.
        /// </summary>
        /// <returns>The time ranges to export.</returns>
        public IEnumerable<TimeRange> CalculateUtcTimeRange(DateTime executionTime)
        {
            if (TimeRangeOption != TimeRangeOption.SpecifiedTimeRange)
            {
                // Any option other than SpecifiedTimeRange yields exactly one range, computed by
                // the base class from the execution time.
                return new[] { base.CalculateUtcTimeRange(executionTime) };
            }

            // DefaultTimeRanges is returned as passed to the constructor, so it may be null or
            // empty.
            return DefaultTimeRanges;
        }
    }
}
