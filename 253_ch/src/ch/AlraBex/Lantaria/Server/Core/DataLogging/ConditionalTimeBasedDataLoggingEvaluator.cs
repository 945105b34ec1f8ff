/*
 * Logs every received batch that falls within a logging period opened by the rule's condition. A
 * period starts at condition entry, moved back by the pre-logging time. It ends at entry plus
 * delay plus timeout, or stays open until the condition is left, when it is cut to the leave time
 * plus post-logging. The first data logged in a condition period registers the period. It also
 * fills gaps from the data buffer when newer data has already arrived out of order, and, for a
 * newly opened period, asks other handlers for the pre-logging window. Batches outside the
 * condition are still logged while their timestamp lies inside a period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Core.Configuration;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    internal class ConditionalTimeBasedDataLoggingEvaluator : ConditionalDataLoggingEvaluator<ConditionalTimeBasedLoggingRule>
    {
        protected override TimeSpan LoggingRate => DataStorageRule.LoggingRate;

        public override string Name => StringTable.GetString(30508);

        protected override bool PopulateDataBuffer { get; } = true;

        /// <summary>
        /// Fixed per instance, so every pre-logging request from this evaluator carries the same
        /// identifier.
        /// </summary>
        private readonly Guid _loggingRuleIdentifier = Guid.NewGuid();

        /// <summary>
        /// Newest data timestamp seen so far; batches may arrive out of order, so
        /// LastReceivedTimeStamp can be older than it.
        /// </summary>
        private DateTime _biggestReceivedDataTimestamp = DateTime.MinValue;

        private readonly LoggingGroupLogger _loggingGroup;

        public ConditionalTimeBasedDataLoggingEvaluator(IDataLoggingManager dataLoggingManager, DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, ConditionalTimeBasedLoggingRule dataStorageRule, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize) : base(dataLoggingManager, controllerGetter, dataStorageRule, logData, dataLoggingEvaluatorsBufferSize)
        {
            _loggingGroup = new LoggingGroupLogger(dataStorageRule, DataBuffer.BufferLength);
        }

        protected override bool OnConditionMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            UpdateBiggestReceivedDataTimestamp();

            // When the rule has no enabled condition, the base never sets
            // FirstDataLoggedInConditionTimestamp, so every batch is logged here. With a
            // condition, the first batch is logged so that the base can register the period
            // through OnFirstDataLoggedInCondition.
            if (FirstDataLoggedInConditionTimestamp == default || _loggingGroup.IsInLoggingPeriod(LastReceivedTimeStamp))
            {
                // We log the first time
                // or when data timestamp is in a logging period
                var dataItems = new List<ILantariaDataItem>();
                dataItems.AddRange(receivedDataItems);
                dataItemsToLog = dataItems;
                return true;
            }

            dataItemsToLog = Enumerable.Empty<ILantariaDataItem>();
            return false;
        }

        protected override bool OnConditionNotMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            UpdateBiggestReceivedDataTimestamp();

            if (_loggingGroup.IsInLoggingPeriod(LastReceivedTimeStamp))
            {
                // We continue to log while no longer in the condition, but still in a logging period
                dataItemsToLog = receivedDataItems;
                // Returning false hands these items to the base for logging.
                return false;
            }

            dataItemsToLog = Enumerable.Empty<ILantariaDataItem>();
            return true;
        }

        protected override void OnFirstDataLoggedInCondition(IEnumerable<ILantariaDataItem> loggedData)
        {
            // Pre-logging requests are sent only for a strictly positive span.
            var preLoggingEnabled = DataStorageRule.PreLoggingEnabled && DataStorageRule.PreLogging.CompareTo(TimeSpan.Zero) > 0;
            var preLogging = DataStorageRule.PreLogging;

            // Example: this batch at 10:00:05, newest seen at 10:00:08, pre-logging 5 s; the
            // window grows to 8 s, so the request also covers data that has already passed.
            if (_biggestReceivedDataTimestamp > LastReceivedTimeStamp)
            {
                // newer data was already received, extend pre-logging
                if (preLogging < TimeSpan.MaxValue)
                {
                    preLogging += _biggestReceivedDataTimestamp - LastReceivedTimeStamp;
                }

                // Group entities missing from the logged batch are fetched from the buffer between
                // this batch and the newest timestamp, so the period starts complete.
                var items = DataStorageRule.Group.Entities.Except(loggedData.Select(e => e.Configuration));
                foreach (var item in items)
                {
                    if (DataBuffer.TryGetData(item.Identifier, LastReceivedTimeStamp, _biggestReceivedDataTimestamp, out var dataItems))
                    {
                        LogDataComingFromLocalDataBuffer(dataItems);
                    }
                }
            }

            // The request is sent only when AddLoggingPeriod opened a new period, since an
            // extended period already had its pre-logging. The period is anchored at the condition
            // entry, not at this batch's timestamp.
            if (!_loggingGroup.AddLoggingPeriod(ConditionEntryTimeStamp) && preLoggingEnabled)
            {
                RequestLogging(DataStorageRule.LoggingRate, _biggestReceivedDataTimestamp, _loggingRuleIdentifier, preLogging, DataStorageRule.Group.Entities);
            }
        }

        protected override bool OnConditionEnter()
        {
            return true;
        }

        protected override bool OnConditionLeave()
        {
            // A period exists only if data was logged in this condition period, because
            // AddLoggingPeriod is called from OnFirstDataLoggedInCondition.
            if (FirstDataLoggedInConditionTimestamp != default)
            {
                _loggingGroup.EndLoggingPeriod(LastReceivedTimeStamp);
            }

            return true;
        }

        private void UpdateBiggestReceivedDataTimestamp()
        {
            if (_biggestReceivedDataTimestamp < LastReceivedTimeStamp)
            {
                _biggestReceivedDataTimestamp = LastReceivedTimeStamp;
            }
        }

        /// <summary>
        /// Keeps the time ranges during which data is logged, newest first, each running from its
        /// pre-logging start to its computed or post-logging end.
        /// </summary>
        private class LoggingGroupLogger
        {
            private readonly ConditionalTimeBasedLoggingRule _conditionalTimeBasedLoggingRule;
            private readonly TimeSpan _bufferLength;

            private readonly List<TimeRange> _loggingRequests = new List<TimeRange>();

            public LoggingGroupLogger(ConditionalTimeBasedLoggingRule conditionalTimeBasedLoggingRule, TimeSpan bufferLength)
            {
                _conditionalTimeBasedLoggingRule = conditionalTimeBasedLoggingRule;
                _bufferLength = bufferLength;
            }

            public bool IsInLoggingPeriod(DateTime dataTimestamp)
            {
                // Both bounds are inclusive.
                return _loggingRequests.Any(p => dataTimestamp >= p.Min && dataTimestamp <= p.Max);
            }

            /// <returns>True if an existing logging period was extended and false if a new logging period was added</returns>
            public bool AddLoggingPeriod(DateTime enterLoggingTimestamp)
            {
                // Expired ranges are dropped first, so the newest remaining range is the one
                // tested below.
                CleanOldPeriods(enterLoggingTimestamp);

                var existingTimeRange = _loggingRequests.FirstOrDefault();

                // Only the newest range is checked; if the entry lies within it, for example
                // during its pre-logging or post-logging window, that range is extended instead of
                // a new one being added.
                if (existingTimeRange != null && existingTimeRange.IsValueInRange(enterLoggingTimestamp))
                {
                    // Pre logging already happened, it has only to be extended as we are about to enter in condition
                    existingTimeRange.Max = ComputeEndTimeStamp(enterLoggingTimestamp);
                    return true;
                }

                // Compute end timestamp
                var endTimestamp = ComputeEndTimeStamp(enterLoggingTimestamp);

                if (_conditionalTimeBasedLoggingRule.PreLoggingEnabled)
                {
                    // Example: entry at 12:00:00, delay 2 s, timeout 10 s and pre-logging 5 s give
                    // the range 11:59:55 to 12:00:12.
                    enterLoggingTimestamp = enterLoggingTimestamp - _conditionalTimeBasedLoggingRule.PreLogging;
                }

                // Inserting at index 0 keeps the newest range first for the checks in
                // AddLoggingPeriod and EndLoggingPeriod.
                _loggingRequests.Insert(0, new TimeRange(enterLoggingTimestamp, endTimestamp));

                return false;
            }

            public void EndLoggingPeriod(DateTime endLoggingTimestamp)
            {
                // Add post-log action
                var timeRange = _loggingRequests.First();

                DateTime postLogActionTimeStamp;
                if (_conditionalTimeBasedLoggingRule.PostLoggingEnabled)
                {
                    postLogActionTimeStamp = endLoggingTimestamp + _conditionalTimeBasedLoggingRule.PostLogging;
                }
                else
                {
                    postLogActionTimeStamp = endLoggingTimestamp;
                }

                // An open range is always closed; a finite one is only shortened, never extended.
                // Example: end 12:00:12, leave 12:00:04 and post-logging 3 s cut it to 12:00:07.
                if (timeRange.Max == DateTime.MaxValue || postLogActionTimeStamp < timeRange.Max)
                {
                    // Limit the period to the post-logging end
                    timeRange.Max = postLogActionTimeStamp;
                }
            }

            private void CleanOldPeriods(DateTime now)
            {
                // Clean before logging to limit memory usage
                foreach (var loggingRequest in _loggingRequests.ToArray())
                {
                    // Open ranges are kept; closed ones are removed only once their end plus one
                    // buffer length lies before the new entry time.
                    if (loggingRequest.Max != DateTime.MaxValue && loggingRequest.Max + _bufferLength < now)
                    {
                        _loggingRequests.Remove(loggingRequest);
                    }
                }
            }

            private DateTime ComputeEndTimeStamp(DateTime enterLoggingTimestamp)
            {
                // Gives the same end as the base timeout check, delay plus timeout from entry;
                // without a timeout the range stays open at DateTime.MaxValue until
                // EndLoggingPeriod.
                if (_conditionalTimeBasedLoggingRule.TimeDelayEnabled)
                {
                    enterLoggingTimestamp = enterLoggingTimestamp.Add(_conditionalTimeBasedLoggingRule.TimeDelay);
                }

                if (_conditionalTimeBasedLoggingRule.TimeoutEnabled)
                {
                    return enterLoggingTimestamp.Add(_conditionalTimeBasedLoggingRule.Timeout);
                }

                return DateTime.MaxValue;
            }
        }
    }
}
