/*
 * Drives the data, states and time range filters of a DataManager from a TimeRangeModel. Assigning
 * the model calls UpdateFilters, which under FilterModificationLock dispatches on the time range
 * mode to a live, machine-state, alarm or custom historical routine. Each routine builds time
 * periods or live criteria, raises the load-changing event with an estimated PerformanceLoadData,
 * optionally clears data, then writes the criteria. UpdateFilters then copies the historical
 * item-count limits, runs the base update, stores the current load and applies filters when
 * connected and started. The states live criterion is built by merging the live configurations
 * into one buffer duration and update rate, and it is rewritten only when one of these differs.
 */
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Controllers;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.States;
using ch.AlraBex.Lantaria.Client.Settings;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Vision.DataHandling
{
    /// <summary>
    /// Vision Data Manager is a DataManager for Vision application. Vision has specific requirements :
    /// -> complex time range management based on model (and not only on visualization screen)
    /// -> an update of the time range from model must be available
    /// -> specific requirement about the usage of NumberOfItemToLoad based on decimation
    /// -> does not handle only visible items because decimation may need exact visible item to display data after decimation (eg back to live for RTC)
    /// </summary>
    public class VisionDataManager : DataManager
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataManager));

        /// <summary>
        /// Item-count buffer limit given to the states filter in every non-live mode.
        /// </summary>
        private const int STATES_BUFFER_SIZE = 300_000;
        private TimeRangeModel _timeRangeModel;
        /// <summary>
        /// Recomputed at the end of each UpdateFilters pass that gets past the criteria null check,
        /// and exposed through CurrentPerformanceLoad.
        /// </summary>
        private PerformanceLoadData _currentPerformanceLoadData;

        /// <inheritdoc />
        protected override bool IsCurrentTimeRangeSupportingSmartLoading => TimeRangeModel != null && TimeRangeModel.TimeRangeMode != TimeRangeMode.LiveData;

        /// <inheritdoc />
        public override PerformanceLoadData CurrentPerformanceLoad => _currentPerformanceLoadData;

        /// <summary>
        /// Gets or sets the Time Range Model
        /// </summary>
        public TimeRangeModel TimeRangeModel
        {
            get => _timeRangeModel;
            set
            {
                // Any assignment, even of the same instance, rebuilds all criteria with
                // timeRangeChanged and forceFullRefresh set; assigning null stores it and
                // UpdateFilters returns early, leaving the filters as they were.
                _timeRangeModel = value;
                UpdateFilters(true, false, true, true);
            }
        }


        public VisionDataManager(IDataHandlingDataProvider dataProvider) : base(dataProvider)
        {
        }

        /// <inheritdoc />
        public override void UpdateFilters(bool timeRangeChanged, bool clearData = false, bool applyFilters = true, bool forceFullRefresh = false)
        {
            // if no time range model is defined no need to update the filter
            if (_timeRangeModel == null)
            {
                return;
            }

            lock (FilterModificationLock)
            {
                // The variables and other-data criteria are required here, while the states
                // criterion is optional and is null-checked later.
                if (_timeRangeModel != null && VariablesDataFilterTimeRangeCriterion != null && OtherDataFilterTimeRangeCriterion != null)
                {
                    if (timeRangeChanged)
                    {
                        switch (_timeRangeModel.TimeRangeMode)
                        {
                            case TimeRangeMode.LiveData:
                                UpdateFilterToLiveData();
                                break;
                            case TimeRangeMode.HistoricalDataBasedOnMachineOperatingConditions:
                                UpdateFilterToMachineState(clearData);
                                break;
                            case TimeRangeMode.HistoricalDataBasedOnAlarm:
                                UpdateFilterToAlarm(clearData);
                                break;
                            case TimeRangeMode.HistoricalDataBasedOnCustomConfiguration:
                                UpdateFilterToCustomHistorical(clearData);
                                break;
                            default:
                                throw new NotSupportedException("To be implemented.");
                        }
                    }

                    // apply a number of items to load according to widgets and according to time range mode : live or historical
                    if (_timeRangeModel.TimeRangeMode != TimeRangeMode.LiveData)
                    {
                        // In historical modes the priorization and decimation counts both receive
                        // the model's decimation value, and only the other-data criterion has
                        // LoadMinsUsingPriorization turned off.
                        OtherDataFilterTimeRangeCriterion.HistoricalTimeRangeCriterion
                            .NumberOfItemsToLoadUsingPriorization = _timeRangeModel.NumberOfOtherItemsToLoadUsingDecimation;

                        OtherDataFilterTimeRangeCriterion.HistoricalTimeRangeCriterion
                            .NumberOfItemsToLoadUsingDecimation = _timeRangeModel.NumberOfOtherItemsToLoadUsingDecimation;

                        OtherDataFilterTimeRangeCriterion.HistoricalTimeRangeCriterion
                            .LoadMinsUsingPriorization = false;

                        VariablesDataFilterTimeRangeCriterion.HistoricalTimeRangeCriterion
                            .NumberOfItemsToLoadUsingPriorization = _timeRangeModel.NumberOfVariablesItemsToLoadUsingDecimation;

                        VariablesDataFilterTimeRangeCriterion.HistoricalTimeRangeCriterion
                            .NumberOfItemsToLoadUsingDecimation = _timeRangeModel.NumberOfVariablesItemsToLoadUsingDecimation;

                        if (StatesFilterTimeRangeCriterion != null)
                        {
                            StatesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.BufferLimitationMode = BufferLimitationMode.ByItemCount;
                            StatesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.BufferSize = STATES_BUFFER_SIZE;
                        }
                    }

                    // Calls the base implementation with its default arguments, not this override,
                    // so there is no recursion.
                    base.UpdateFilters();

                    // perform new load and update bindings
                    _currentPerformanceLoadData = ComputePerformanceLoad();

                    // When not connected, not started or applyFilters is false, the criteria stay
                    // configured and nothing is reloaded.
                    if (IsConnected && Started && applyFilters)
                    {
                        ApplyFilters(forceFullRefresh);
                    }
                }
            }
        }


        /// <inheritdoc />
        protected override PerformanceLoadData ComputePerformanceLoad(HistoricalTimeRangeCriterion criterion)
        {
            // Estimates the item count per category. All uses the configured counts as they are,
            // while Duration and SpecificPeriod cap the covered seconds by them; for example, a
            // relative 600 s with a variables count of 2000 and an other count of 500 gives 500
            // other and 600 variables.
            switch (criterion.HistoricalMode)
            {
                case HistoricalTimeRangeCriterionMode.All:
                    return new PerformanceLoadData(TimeRangeModel.NumberOfOtherItemsToLoadUsingDecimation, TimeRangeModel.NumberOfVariablesItemsToLoadUsingDecimation);

                case HistoricalTimeRangeCriterionMode.Duration:
                    double histoTimeRangeDurationInSeconds = criterion.SelectedDuration.ToTimeSpan().TotalSeconds;
                    double numberOfItemsToLoadUsingDecimationForVariable = Math.Min(histoTimeRangeDurationInSeconds, TimeRangeModel.NumberOfVariablesItemsToLoadUsingDecimation);

                    return new PerformanceLoadData(Math.Min(histoTimeRangeDurationInSeconds, TimeRangeModel.NumberOfOtherItemsToLoadUsingDecimation), numberOfItemsToLoadUsingDecimationForVariable);

                case HistoricalTimeRangeCriterionMode.SpecificPeriod:
                    // Adds up each period length on its own, so overlapping periods count twice.
                    double histoDurationInSeconds = criterion.SpecificPeriods.Sum(s => (s.Max - s.Min).TotalSeconds);
                    double numberOfItemsToLoadUsingDecimationForVariableValue = Math.Min(histoDurationInSeconds, TimeRangeModel.NumberOfVariablesItemsToLoadUsingDecimation);

                    return new PerformanceLoadData(Math.Min(histoDurationInSeconds, TimeRangeModel.NumberOfOtherItemsToLoadUsingDecimation), numberOfItemsToLoadUsingDecimationForVariableValue);
                default:
                    throw new NotSupportedException("To be implemented.");
            }
        }


        /// <inheritdoc />
        protected override void UpdateStateFilter()
        {
            // states live updates only during live time range mode (machine state updates are filtered to DataProvider.AddStates)
            if (_timeRangeModel == null || StatesFilterController == null || _timeRangeModel.TimeRangeMode != TimeRangeMode.LiveData)
            {
                return;
            }

            // Under the shared lock the states live criterion is recomputed, and the filter is
            // updated only when the duration or rate changed; it is applied only once the manager
            // has started.
            lock (FilterModificationLock)
            {
                if (UpdateStatesFilterToLiveData())
                {
                    StatesFilterController.UpdateFilter();

                    if (Started)
                    {
                        StatesFilterController.ApplyFilter(true);
                    }
                }
            }
        }


        /// <summary>
        /// Computes the load historical time range criterion.
        /// </summary>
        /// <param name="timeRangeModel">The time range model.</param>
        private static HistoricalTimeRangeCriterion ComputeLoadHistoricalTimeRangeCriterion(HistoricalDataCustomTimeRangeModel timeRangeModel)
        {
            // Maps the custom model's period kind onto a fresh historical criterion; an unknown
            // kind throws NotSupportedException.
            HistoricalTimeRangeCriterion histoTimeRangeCriterion = new HistoricalTimeRangeCriterion();

            // Configure data time range according to model.
            switch (timeRangeModel.TimeRangePeriod)
            {
                // Time range applied is 'All' and a max number of data to load on Xbus is defined.
                case TimeRangePeriod.All:
                    histoTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.All;
                    break;
                case TimeRangePeriod.Relative:
                    histoTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.Duration;
                    histoTimeRangeCriterion.SelectedDuration = timeRangeModel.RelativeTime;
                    break;
                case TimeRangePeriod.Absolute:
                    histoTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod;
                    // Avoid overlapping during data queries.
                    histoTimeRangeCriterion.SpecificPeriods = timeRangeModel.AbsolutePeriods.Select(p => new Lantaria.Common.Configuration.Range.TimeRange(p.FromTime, p.ToTime.Subtract(TimeSpan.FromMilliseconds(1))));
                    break;
                default:
                    throw new NotSupportedException("Time range period not implemented.");
            }

            return histoTimeRangeCriterion;
        }


        /// <summary>
        /// Updates the filter to custom historical.
        /// </summary>
        /// <param name="clearData">if set to <c>true</c> [clear data].</param>
        private void UpdateFilterToCustomHistorical(bool clearData)
        {
            // The load-changing event is raised with the new estimate before any data is cleared
            // or any criterion changes.
            HistoricalTimeRangeCriterion criterion = ComputeLoadHistoricalTimeRangeCriterion(_timeRangeModel.HistoricalDataCustomTimeRangeModel);

            TryToInvokeLoadChangingEvent(ComputePerformanceLoad(criterion));

            if (clearData)
            {
                ClearData(true);
            }

            // The same criterion object goes to the variables, other and, when present, states
            // criteria.
            UpdateCustomHistoricalData(VariablesDataFilterTimeRangeCriterion, criterion);
            UpdateCustomHistoricalData(OtherDataFilterTimeRangeCriterion, criterion);

            if (StatesFilterTimeRangeCriterion != null)
            {
                UpdateCustomHistoricalData(StatesFilterTimeRangeCriterion, criterion);
            }
        }


        /// <summary>
        /// Updates the filter to alarm.
        /// </summary>
        /// <param name="clearData">if set to <c>true</c> [clear data].</param>
        private void UpdateFilterToAlarm(bool clearData)
        {
            // Padding stays zero unless AddDataBeforeAndAfter is set; for example, an alarm from
            // 10:00:00 to 10:00:30 with 5 min before and 1 min after becomes 09:55:00–10:01:30.
            TimeSpan _durationBefore = TimeSpan.Zero;
            TimeSpan _durationAfter = TimeSpan.Zero;

            if (TimeRangeSettings.Instance.AddDataBeforeAndAfter)
            {
                _durationBefore = (TimeSpan)TimeRangeSettings.Instance.DurationBefore;
                _durationAfter = (TimeSpan)TimeRangeSettings.Instance.DurationAfter;
            }
            // Each selected alarm item becomes one period, and its end is not shortened by 1 ms as
            // in the machine state and absolute cases.
            Lantaria.Common.Configuration.Range.TimeRange[] timePeriods = _timeRangeModel.HistoricalDataAlarmsTimeRangeModel.SelectedStateItems
                .Select(i => new Lantaria.Common.Configuration.Range.TimeRange(i.TimeStampBegin.Subtract(_durationBefore), i.TimeStampEnd.Add(_durationAfter)))
                .ToArray();

            TryToInvokeLoadChangingEvent(ComputePerformanceLoad(timePeriods));

            if (clearData)
            {
                ClearData(true);
            }

            UpdateHistoricalData(VariablesDataFilterTimeRangeCriterion, timePeriods);
            UpdateHistoricalData(OtherDataFilterTimeRangeCriterion, timePeriods);
            UpdateHistoricalData(StatesFilterTimeRangeCriterion, timePeriods);
        }

        /// <summary>
        /// Updates the filter to machine state.
        /// </summary>
        /// <param name="clearData">if set to <c>true</c> [clear data].</param>
        private void UpdateFilterToMachineState(bool clearData)
        {
            // Each selected machine state item becomes one period ending 1 ms before its end
            // timestamp, so back-to-back states do not share a boundary instant.
            Lantaria.Common.Configuration.Range.TimeRange[] timePeriods = _timeRangeModel.HistoricalDataMachineStatesTimeRangeModel.SelectedStateItems
                .Select(i => new Lantaria.Common.Configuration.Range.TimeRange(i.TimeStampBegin, i.TimeStampEnd.Subtract(TimeSpan.FromMilliseconds(1))))
                .ToArray();

            TryToInvokeLoadChangingEvent(ComputePerformanceLoad(timePeriods));

            if (clearData)
            {
                ClearData(true);
            }

            UpdateHistoricalData(VariablesDataFilterTimeRangeCriterion, timePeriods);
            UpdateHistoricalData(OtherDataFilterTimeRangeCriterion, timePeriods);

            if (StatesFilterTimeRangeCriterion != null)
            {
                UpdateHistoricalData(StatesFilterTimeRangeCriterion, timePeriods);
            }
        }

        /// <summary>
        /// Caps the total covered seconds by each configured count; for example, periods of 1800 s
        /// and 900 s make 2700, giving min(2700, 1000) for other data and min(2700, 5000) for
        /// variables. An empty sequence gives 0 for both.
        /// </summary>
        private PerformanceLoadData ComputePerformanceLoad(IEnumerable<Lantaria.Common.Configuration.Range.TimeRange> timePeriods)
        {
            // load duration sum
            double numberOfSeconds = timePeriods.Sum(c => (c.Max - c.Min).TotalSeconds);

            return new PerformanceLoadData(
                Math.Min(numberOfSeconds, TimeRangeModel.NumberOfOtherItemsToLoadUsingDecimation),
                Math.Min(numberOfSeconds, TimeRangeModel.NumberOfVariablesItemsToLoadUsingDecimation));
        }


        /// <summary>
        /// Computes the live criterion.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        private static LiveTimeRangeCriterion ComputeLiveCriterion(LiveDataTimeRangeSingleConfigurationModel configuration)
        {
            // Live criteria always start from an empty buffer; the buffer is then limited either
            // by item count or by duration, depending on the configuration.
            LiveTimeRangeCriterion liveTimeRangeCriterion = new LiveTimeRangeCriterion
            {
                UpdateRate = Duration.FromTimeSpan(configuration.UpdateRate),
                IsStartWithEmptyBuffer = true
            };

            if (configuration.IsDataLoadedForANumberOfItems)
            {
                //buffer size will be number of items calculated from interval duration and number of items to load
                liveTimeRangeCriterion.BufferLimitationMode = BufferLimitationMode.ByItemCount;
                liveTimeRangeCriterion.BufferSize = configuration.NumberOfItemsToLoad;
            }
            else
            {
                // buffer size is defined by duration to load
                liveTimeRangeCriterion.BufferLimitationMode = BufferLimitationMode.ByTimeSpan;
                liveTimeRangeCriterion.BufferDuration = configuration.DurationToLoad;
            }
            return liveTimeRangeCriterion;
        }


        /// <summary>
        /// Updates the filter to live data.
        /// </summary>
        private void UpdateFilterToLiveData()
        {
            // Computes other data filter criterion
            LiveTimeRangeCriterion otherLiveTimeRangeCriterion = _timeRangeModel.LiveDataTimeRangeModel.IsConfiguredWithAdvancedMode
                ? ComputeLiveCriterion(_timeRangeModel.LiveDataTimeRangeModel.OtherConfiguration)
                : ComputeLiveCriterion(_timeRangeModel.LiveDataTimeRangeModel.StandardConfiguration);

            // Computes variables filter criterion
            LiveTimeRangeCriterion variablesLiveTimeRangeCriterion = _timeRangeModel.LiveDataTimeRangeModel.IsConfiguredWithAdvancedMode
                ? ComputeLiveCriterion(_timeRangeModel.LiveDataTimeRangeModel.VariablesConfiguration)
                : ComputeLiveCriterion(_timeRangeModel.LiveDataTimeRangeModel.StandardConfiguration);

            // The estimate is published before the data criteria are updated, matching the order
            // used by the historical routines.
            TryToInvokeLoadChangingEvent(ComputePerformanceLoad(otherLiveTimeRangeCriterion, variablesLiveTimeRangeCriterion));

            // Update time ranges criteria.
            UpdateLiveData(otherLiveTimeRangeCriterion, OtherDataFilterTimeRangeCriterion);
            // The states update runs after both data criteria; its changed flag is ignored here
            // because UpdateFilters applies all filters afterwards.
            UpdateLiveData(variablesLiveTimeRangeCriterion, VariablesDataFilterTimeRangeCriterion);

            // update states filtering
            UpdateStatesFilterToLiveData();
        }

        // return true if states have been updated
        private bool UpdateStatesFilterToLiveData()
        {
            // various update rate for alarms, change state... etc. Drop multiples live configs to max duration + min update rate
            if (_timeRangeModel.LiveDataTimeRangeModel.IsConfiguredWithAdvancedMode)
            {
                // Advanced mode merges the variables and other configurations, while standard mode
                // uses its single configuration.
                return UpdateStatesFilterToLiveData(new[] { _timeRangeModel.LiveDataTimeRangeModel.VariablesConfiguration, _timeRangeModel.LiveDataTimeRangeModel.OtherConfiguration });
            }

            return UpdateStatesFilterToLiveData(new[] { _timeRangeModel.LiveDataTimeRangeModel.StandardConfiguration });
        }

        // return true if states have been updated
        private bool UpdateStatesFilterToLiveData(IEnumerable<LiveDataTimeRangeSingleConfigurationModel> configurations)
        {
            // The states buffer is always limited by time span, even when the data configurations
            // are count based, so count configurations are converted to durations below.
            StatesFilterTimeRangeCriterion.TimeRangeSelectionMode = TimeRangeSelectionMode.Live;
            StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.IsStartWithEmptyBuffer = true;
            StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.BufferLimitationMode = BufferLimitationMode.ByTimeSpan;

            Duration? maxBufferDuration = null;
            Duration? minUpdateRate = null;

            bool hasNumberBasedConfiguration = false;
            // Keeps the longest buffer duration and the shortest update rate across all
            // configurations.
            foreach (LiveDataTimeRangeSingleConfigurationModel liveDataTimeRangeSingleConfigurationModel in configurations)
            {
                Duration configurationDuration;
                if (liveDataTimeRangeSingleConfigurationModel.IsDataLoadedForANumberOfItems)
                {
                    configurationDuration = GetDurationForNumberOfItemToLoad(liveDataTimeRangeSingleConfigurationModel);
                    hasNumberBasedConfiguration = true;
                }
                else
                {
                    configurationDuration = liveDataTimeRangeSingleConfigurationModel.DurationToLoad;
                }

                if (maxBufferDuration == null || configurationDuration.CompareTo(maxBufferDuration.Value) > 0)
                {
                    maxBufferDuration = configurationDuration;
                }

                // The states update rate comes from the interval count and unit, not from the
                // UpdateRate that ComputeLiveCriterion uses for the data filters.
                Duration configurationUpdateRate = new Duration(liveDataTimeRangeSingleConfigurationModel.IntervalNumberOfItems, liveDataTimeRangeSingleConfigurationModel.IntervalDurationUnit);
                if (minUpdateRate == null || configurationUpdateRate.CompareTo(minUpdateRate.Value) < 0)
                {
                    minUpdateRate = configurationUpdateRate;
                }
            }

            // Raised when no configurations were given.
            if (maxBufferDuration == null || minUpdateRate == null)
            {
                throw new InvalidOperationException();
            }

            // if live based on a number of items : compute the biggest duration between the requested duration and the available data (if available)
            if (hasNumberBasedConfiguration)
            {
                // For count-based live data, the buffer widens to the span between the oldest and
                // newest loaded timestamps when that span is longer; a 5 min configuration with 12
                // min of loaded data gives 12 min.
                DateTime? min = GetMinDataTimestamp();
                DateTime? max = GetElteToTimestamp();
                if (min != null && max != null)
                {
                    TimeSpan bufferDurationFromDataLoaded = (TimeSpan)(max - min);
                    if (maxBufferDuration.Value.CompareTo(bufferDurationFromDataLoaded) < 0)
                    {
                        maxBufferDuration = Duration.FromTimeSpan(bufferDurationFromDataLoaded);
                    }
                }
            }

            // we need to update the model only if the duration or the update rate are changed
            if (StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.BufferDuration.CompareTo(maxBufferDuration.Value) == 0 &&
                StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.UpdateRate.CompareTo((Duration)minUpdateRate) == 0)
            {
                return false;
            }

            // Both values are written and true is returned, so UpdateStateFilter knows it must
            // re-update and re-apply the states filter.
            StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.BufferDuration = maxBufferDuration.Value;
            StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.UpdateRate = (Duration)minUpdateRate;

            _logger.Debug("Updating states live filter criterion: BufferDuration = {0}, UpdateRate = {1}", StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.BufferDuration, StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.UpdateRate);

            return true;
        }

        /// <summary>
        /// Multiplies the interval count by the number of items, keeping the interval unit; an
        /// interval of 2 seconds with 100 items gives 200 seconds.
        /// </summary>
        private static Duration GetDurationForNumberOfItemToLoad(LiveDataTimeRangeSingleConfigurationModel liveDataTimeRangeSingleConfigurationModel)
        {
            // buffer size is theoretical, we should bufferize the duration between the timeRange in live; the buffer duration will be computed by the xbus
            // but fo live sets of new data we should provide the duration according to the number of points to load
            return new Duration(liveDataTimeRangeSingleConfigurationModel.IntervalNumberOfItems * liveDataTimeRangeSingleConfigurationModel.NumberOfItemsToLoad, liveDataTimeRangeSingleConfigurationModel.IntervalDurationUnit);
        }

        /// <summary>
        /// Returns the earlier MinTimestamp of the variables and other data sets, or the one that
        /// is not null, or null when both are null.
        /// </summary>
        private DateTime? GetMinDataTimestamp()
        {
            DateTime? minVariable = VariablesDataFilterController.DataItemSet.MinTimestamp;
            DateTime? minOther = OtherDataFilterController.DataItemSet.MinTimestamp;

            if (minVariable != null && minOther != null)
            {
                return minVariable < minOther ? minVariable : minOther;
            }

            return minVariable ?? minOther;
        }

        /// <summary>
        /// Returns the later MaxTimestamp of the variables and other data sets, or the one that is
        /// not null, or null when both are null.
        /// </summary>
        private DateTime? GetElteToTimestamp()
        {
            DateTime? maxVariable = VariablesDataFilterController.DataItemSet.MaxTimestamp;
            DateTime? maxOther = OtherDataFilterController.DataItemSet.MaxTimestamp;

            if (maxVariable != null && maxOther != null)
            {
                return maxVariable > maxOther ? maxVariable : maxOther;
            }

            return maxVariable ?? maxOther;
        }
    }
}
