/*
 * Extends the base time range options with two flags, period alignment and inversion, and turns
 * the options into concrete UTC ranges. CalculateUtcTimeRange hands non-relative choices to the
 * base class. For relative ones it picks an alignment step, optionally snaps the range to whole
 * periods, and can invert it to end where the window began. GetExportRange starts from the
 * absolute range and, for incremental runs, cuts out one period-sized slice. A static persistence
 * definition, chained to the base one, lets the options be saved with the configuration.
 */
#undef TRACE

namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    using Lantaria.Common.Configuration;
    using Lantaria.Common.Configuration.Range;
    using Lantaria.Common.Configuration.Serialization;
    using Lantaria.DataManagement.Common.Copy;
    using Lantaria.DataRepository;
    using Lantaria.Persistance.Definitions;
    using ProtoBuf;

    using System;
    using System.Linq;
    using Lantaria.ObjectDefinition.PropertyDefinition;

    [ProtoContract]
    public sealed class TimeRangeOptions
        : TimeRangeOptionsBase
    {
        #region properties

        [ProtoMember(1)]
        public bool AlignRelativeTimePeriods { get; set; } = false;

        [ProtoMember(2)]
        public bool IsRelativeTimeRangeInverted { get; set; } = false;

        /// <summary>
        /// Built in the static constructor and returned by ElementDefinition for every instance.
        /// </summary>
        public static readonly PersistedElementDefinition<TimeRangeOptions> PersistanceDefinition;

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion // properties

        #region public methods

        /// <summary>
        /// Retrieves the export time range from the settings
        /// </summary>
        /// <param name="dataRepository">The data repository</param>
        /// <param name="executionTime">The execution time of the job in UTC</param>
        /// <param name="isIncremental">true if the execution is incremental, else false</param>
        /// <param name="incrementalExecutionNumber">the sequence number of the incremental execution</param>
        /// <param name="incrementalCopyPeriod">the incremental copy period</param>
        /// <returns> The export time range </returns>
        public TimeRange GetExportRange(
            IDataRepository dataRepository,
            DateTime executionTime,
            bool isIncremental,
            int incrementalExecutionNumber,
            TimeSpan incrementalCopyPeriod)
        {
            var timeRange = DataManagementHelper.CalculateAbsoluteUtcTimeRange(this, executionTime);
            if (isIncremental)
            {
                // Run n starts n periods after the range start. Example: with a period of 1 hour
                // and run 2, the start moves 2 hours later and the candidate end is 3 hours after
                // the original start; if the range ends before that, its own end is kept.
                var offset = TimeSpan.FromTicks(incrementalCopyPeriod.Ticks * incrementalExecutionNumber);
                timeRange.Min += offset;
                var maxCandidate = timeRange.Min + incrementalCopyPeriod;
                if (maxCandidate < timeRange.Max)
                {
                    timeRange.Max = maxCandidate;
                }
                // Slice ends are exclusive, so one run's end equals the next run's start without
                // sharing a boundary instant.
                timeRange.IncludeMax = false;
            }

            return timeRange;
        }

        public override TimeRange CalculateUtcTimeRange(DateTime executionTime)
        {
            // Only UTC execution times are accepted; any other kind throws ArgumentException.
            if (executionTime.Kind != DateTimeKind.Utc) throw new ArgumentException(
                             Properties.Resources.DMT_TimeRange_From_To_MustUseUTCTime, nameof(executionTime)
                         );

            TimeSpan duration;
            DateTime from;
            DateTime to;

            switch (TimeRangeOption)
            {
                case TimeRangeOption.Unspecified:
                case TimeRangeOption.All:
                case TimeRangeOption.SpecifiedTimeRange:
                    // Non-relative options go to the base class unchanged, so the alignment and
                    // inversion flags never apply to them.
                    return base.CalculateUtcTimeRange(executionTime);

                default:
                    // Picks the step used for relative ranges: for minute units, the first of 30,
                    // 20, 15, 10, 5, 3 and 2 that divides the value, else 1. Other units get 10
                    // minutes, which the shift loop below uses only for units it does not list.
                    switch (LastXValue.Unit)
                    {
                        case DurationUnit.Minute:
                            // The value is compared with a 0.01 tolerance. Example: 45 minutes is
                            // not a multiple of 30 or 20 but is a multiple of 15, so the step is
                            // 15 minutes.
                            if (Math.Abs((LastXValue.Value % 30)) < 0.01)
                            {
                                duration = TimeSpan.FromMinutes(30);
                            }
                            else if (Math.Abs((LastXValue.Value % 20)) < 0.01)
                            {
                                duration = TimeSpan.FromMinutes(20);
                            }
                            else if (Math.Abs((LastXValue.Value % 15)) < 0.01)
                            {
                                duration = TimeSpan.FromMinutes(15);
                            }
                            else if (Math.Abs((LastXValue.Value % 10)) < 0.01)
                            {
                                duration = TimeSpan.FromMinutes(10);
                            }
                            else if (Math.Abs((LastXValue.Value % 5)) < 0.01)
                            {
                                duration = TimeSpan.FromMinutes(5);
                            }
                            else if (Math.Abs((LastXValue.Value % 3)) < 0.01)
                            {
                                duration = TimeSpan.FromMinutes(3);
                            }
                            else if (Math.Abs((LastXValue.Value % 2)) < 0.01)
                            {
                                duration = TimeSpan.FromMinutes(2);
                            }
                            else
                            {
                                duration = TimeSpan.FromMinutes(1);
                            }
                            break;
                        default:
                            duration = TimeSpan.FromMinutes(10);
                            break;
                    }
                    break;
            }

            // Aligned last-X range: the helper adjusts from and to in place, starting from the
            // earliest time and the execution time.
            if (AlignRelativeTimePeriods && TimeRangeOption == TimeRangeOption.LastXDuration)
            {
                from = DateTime.MinValue.ToUniversalTime();
                to = executionTime;
                Utils.ComputeTimeRangeOnFullTimeIntervalsOnly(
                    executionTime,
                    TimeRangeOption,
                    LastXValue,
                    duration,
                    ref from,
                    ref to);

                // now move the time range back one period while it overlaps the execution time
                while (to > executionTime)
                {
                    // Each pass moves both ends back by one unit, so the range keeps its length. A
                    // week is 7 days, months and years use calendar arithmetic, and minute units
                    // step by the chosen alignment step.
                    switch (LastXValue.Unit)
                    {
                        case DurationUnit.Minute:
                            from -= duration;
                            to -= duration;
                            break;
                        case DurationUnit.Hour:
                            from = from.AddHours(-1.0d);
                            to = to.AddHours(-1.0d);
                            break;
                        case DurationUnit.Day:
                            from = from.AddDays(-1.0d);
                            to = to.AddDays(-1.0d);
                            break;
                        case DurationUnit.Week:
                            from = from.AddDays(-7.0d);
                            to = to.AddDays(-7.0d);
                            break;
                        case DurationUnit.Month:
                            from = from.AddMonths(-1);
                            to = to.AddMonths(-1);
                            break;
                        case DurationUnit.Year:
                            from = from.AddYears(-1);
                            to = to.AddYears(-1);
                            break;
                        default:
                            from -= duration;
                            to -= duration;
                            break;
                    }
                }
            }
            else if (AlignRelativeTimePeriods && TimeRangeOption == TimeRangeOption.NextXDuration)
            {
                // Aligned next-X range: the helper starts from the execution time up to the latest
                // time, and no backward shift is applied.
                from = executionTime;
                to = DateTime.MaxValue.ToUniversalTime();
                Utils.ComputeTimeRangeOnFullTimeIntervalsOnly(
                    executionTime,
                    TimeRangeOption,
                    LastXValue,
                    duration,
                    ref from,
                    ref to);
            }
            else
            {
                // Unaligned relative ranges come straight from the helper's computed bounds.
                Utils.ComputeTimeRange(executionTime, TimeRangeOption, LastXValue, out from, out to);
            }

            // Inversion keeps only what lies before the computed range: to becomes the old start
            // and from becomes the earliest time. Example: a window from exec minus 7 days to exec
            // becomes the earliest time up to exec minus 7 days.
            if (IsRelativeTimeRangeInverted)
            {
                to = from;
                from = DateTime.MinValue.ToUniversalTime();
            }

            return new TimeRange(from, to);
        }
        #endregion // public methods

        /// <summary>
        /// Registers the two flags under their property names inside an element named
        /// SummaryTimeRangeOptions, chained to the base definition; the factory makes a new
        /// instance with both flags false.
        /// </summary>
        static TimeRangeOptions()
        {
            PersistanceDefinition = new PersistedElementDefinition<TimeRangeOptions>(
                "SummaryTimeRangeOptions", new IPropertyDefinition<TimeRangeOptions>[]
                {
                    new ObjectDefinition<TimeRangeOptions, bool>("AlignRelativeTimePeriods", obj => obj.AlignRelativeTimePeriods, (obj, value) => obj.AlignRelativeTimePeriods = value, true),
                    new ObjectDefinition<TimeRangeOptions, bool>("IsRelativeTimeRangeInverted", obj => obj.IsRelativeTimeRangeInverted, (obj, value) => obj.IsRelativeTimeRangeInverted = value, true)
                }, () => new TimeRangeOptions(), TimeRangeOptionsBase.PersistanceDefinition);
        }
    }
}
