/*
 * Decides, batch by batch while a logging condition holds, which data items to log. An item
 * triggers logging when its amplitude has moved at least a configured step from the last item
 * logged for the same entity; phasor and frequency-line items must also move their frequency by a
 * step. A trigger pulls in every entity of the item's logging group, built once in the constructor
 * by system, rack or sensor scope, taking each entity from the current batch or else from the data
 * buffer. Timestamps at which a group could not be completed are remembered, and later items
 * carrying them are logged on both the matching and non-matching paths.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Server.Common; 
using ch.AlraBex.Lantaria.Server.Core.DataLogging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Core.ConfigurationStrategy.Logging
{
    internal class ConditionalValueBasedLoggingRuleManager : ConditionalLoggingRuleManager<ConditionalValueBasedLoggingRule>
    {
        /// <summary>
        /// Amplitude step, recomputed by SetReferenceValue before each comparison; it keeps its
        /// previous value, 0 before any assignment, when an item's configuration is not an
        /// IStaticDataEntity.
        /// </summary>
        private float _referenceDeltaValueFdr;
        private float _referenceDeltaValueFrequency;
        /// <summary>
        /// Set by OnConditionEnter and reset by the next OnConditionMatching, so only that first
        /// batch logs every group it touches.
        /// </summary>
        private bool _enteringCondition; 

        public override string Name => "Conditional logging with value based DeltaValueFdr in %";

        protected override bool PopulateDataBuffer => true;

        protected override TimeSpan LoggingRate => DataStorageRule.UpdateRate;

        /// <summary>
        /// Baseline per entity for the delta checks: the first readable item of an entity only
        /// becomes the baseline and is not logged. OnConditionMatching locks on this dictionary.
        /// </summary>
        private readonly IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> _lastLoggedDataItems = new ConcurrentDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>();

        /// <summary>
        /// Filled only by CreateLoggingGroups; several entity keys can point to one shared group
        /// instance.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, LoggingGroupLoggerInformation> _loggingGroupsByEntity = new Dictionary<ILantariaDataEntityIdentifier, LoggingGroupLoggerInformation>();

        public ConditionalValueBasedLoggingRuleManager(IDataLoggingManager dataLoggingManager, ControllerGetter controllerGetter, ConditionalValueBasedLoggingRule dataStorageRule, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize) 
            : base(dataLoggingManager, controllerGetter, dataStorageRule, logData, dataLoggingEvaluatorsBufferSize)
        {
            CreateLoggingGroups(dataStorageRule);
        }

        protected override bool OnConditionEnter()
        {
            _enteringCondition = true;

            return true;
        }

        protected override bool OnConditionLeave()
        {
            // Drops remembered timestamps later than the last received one, e.g. with last
            // received t=5 the entries t=3 and t=7 become t=3 only.
            foreach (var loggingGroupLoggerInformation in _loggingGroupsByEntity.Values)
            {
                // Iterating backwards keeps RemoveAt from shifting entries not yet visited.
                for (int i = loggingGroupLoggerInformation.MissingLoggedDataTimestamps.Count - 1; i >= 0; i--)
                {
                    if (loggingGroupLoggerInformation.MissingLoggedDataTimestamps[i] > LastReceivedTimeStamp)
                    {
                        loggingGroupLoggerInformation.MissingLoggedDataTimestamps.RemoveAt(i);
                    }
                }
            }

            return true;
        }

        protected override bool OnConditionMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            var dataItemsResult = new List<ILantariaDataItem>();
            var dataItemsPopulatedFromLocalDataBuffer = new List<ILantariaDataItem>();

            lock (_lastLoggedDataItems)
            {
                // Stays null unless the condition was just entered; the null-conditional Add below
                // relies on that.
                HashSet<LoggingGroupLoggerInformation>? enteringConditionLoggingGroup = null;

                if (_enteringCondition)
                {
                    enteringConditionLoggingGroup = new HashSet<LoggingGroupLoggerInformation>();
                    _enteringCondition = false;
                }

                // Only written by TryGetFrequency for phasor and frequency-line items; other types
                // never read it.
                var referenceFrequencyValue = 0F;

                var loggingGroupsPopulatedFromReceivedDataList = new HashSet<LoggingGroupLoggerInformation>();

                foreach (var receivedDataItem in receivedDataItems)
                {
                    // Items of entities outside every group are skipped entirely, including the
                    // catch-up path below.
                    if (!_loggingGroupsByEntity.TryGetValue(receivedDataItem.EntityIdentifier, out LoggingGroupLoggerInformation? loggingGroupLoggerInformation))
                    {
                        continue;
                    }

                    enteringConditionLoggingGroup?.Add(loggingGroupLoggerInformation);

                    // True for every type except Phasor and FrequencyLine; only those two also
                    // need a frequency check.
                    var isNotPhasorType = receivedDataItem.DataType != DataType.Phasor && receivedDataItem.DataType != DataType.FrequencyLine;
                    if (receivedDataItem.TryGetAmplitude(out var receivedAmplitudeValue))
                    {
                        if (isNotPhasorType || receivedDataItem.TryGetFrequency(out referenceFrequencyValue))
                        {
                            if (_lastLoggedDataItems.TryGetValue(receivedDataItem.EntityIdentifier, out ILantariaDataItem? lastLoggedDataItem))
                            {
                                // Thresholds are rebuilt from this item's own configuration right
                                // before the comparison.
                                SetReferenceValue(receivedDataItem);

                                // Example: last logged amplitude 10, received 13.5, step 2.5 gives
                                // 3.5 >= 2.5, so it triggers. The same out variable then receives
                                // the last logged frequency for the second check.
                                if (lastLoggedDataItem.TryGetAmplitude(out var lastLoggedAmplitudeValue) && Math.Abs(lastLoggedAmplitudeValue - receivedAmplitudeValue) >= _referenceDeltaValueFdr &&
                                    (isNotPhasorType || (lastLoggedDataItem.TryGetFrequency(out lastLoggedAmplitudeValue) && Math.Abs(lastLoggedAmplitudeValue - referenceFrequencyValue) >= _referenceDeltaValueFrequency)))
                                {                                    
                                    // The baseline moves only on a trigger, so slow drift is
                                    // measured against the last logged item and eventually
                                    // triggers.
                                    _lastLoggedDataItems[receivedDataItem.EntityIdentifier] = receivedDataItem;

                                    // Each triggered group is populated once per batch.
                                    if (loggingGroupsPopulatedFromReceivedDataList.Add(loggingGroupLoggerInformation))
                                    {
                                        // Populates the whole group at the triggering item's
                                        // timestamp; later triggers of the same group in this
                                        // batch are ignored.
                                        PopulateLoggedDataItems(receivedDataItem.TimeStamp, receivedDataItems, loggingGroupLoggerInformation, dataItemsResult, dataItemsPopulatedFromLocalDataBuffer);
                                    }
                                }
                            }
                            else
                            {
                                // First sighting since the baselines were last cleared: stored as
                                // the baseline, not logged.
                                _lastLoggedDataItems.Add(receivedDataItem.EntityIdentifier, receivedDataItem);
                            }
                        }
                    }

                    // Catch-up path, run for every grouped item whatever the delta result: an item
                    // at a remembered timestamp is logged after the buffer's newest item for its
                    // entity.
                    if (loggingGroupLoggerInformation.MissingLoggedDataTimestamps.Contains(receivedDataItem.TimeStamp) && !dataItemsResult.Contains(receivedDataItem))
                    {
                        if (DataBuffer.TryGetLastData(receivedDataItem.EntityIdentifier, out ILantariaDataItem? lastDataItem))
                        {
                            dataItemsResult.Add(lastDataItem);
                        }

                        dataItemsResult.Add(receivedDataItem);
                    }
                }

                if (enteringConditionLoggingGroup != null)
                {
                    foreach (var loggingGroupLoggerInformation in enteringConditionLoggingGroup)
                    {
                        // On entering the condition every group seen in the batch is populated at
                        // LastReceivedTimeStamp, even without a trigger; Contains checks in
                        // PopulateLoggedDataItems avoid repeating already collected items.
                        PopulateLoggedDataItems(LastReceivedTimeStamp, receivedDataItems, loggingGroupLoggerInformation, dataItemsResult, dataItemsPopulatedFromLocalDataBuffer);
                    }
                }
            }

            // Buffer-sourced items go through their own logging call outside the lock and are not
            // part of dataItemsToLog.
            LogDataComingFromLocalDataBuffer(dataItemsPopulatedFromLocalDataBuffer);

            dataItemsToLog = dataItemsResult;

            return dataItemsResult.Any();
        }

        protected override bool OnConditionNotMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            var dataItemsResult = new List<ILantariaDataItem>();

            dataItemsToLog = dataItemsResult;

            // Clearing the baselines makes each entity's first item after the condition matches
            // again a fresh, unlogged baseline.
            _lastLoggedDataItems.Clear();

            // Remembered timestamps are still served while the condition does not match.
            foreach (var receivedDataItem in receivedDataItems)
            {
                if (_loggingGroupsByEntity.TryGetValue(receivedDataItem.EntityIdentifier, out LoggingGroupLoggerInformation? loggingGroupLoggerInformation) &&
                    loggingGroupLoggerInformation.MissingLoggedDataTimestamps.Contains(receivedDataItem.TimeStamp))
                {
                    if (DataBuffer.TryGetLastData(receivedDataItem.EntityIdentifier, out ILantariaDataItem? lastDataItem))
                    {
                        dataItemsResult.Add(lastDataItem);
                    }

                    dataItemsResult.Add(receivedDataItem);
                }
            }

            // Returns true only when nothing was collected.
            return dataItemsResult.Count == 0;
        }

        protected override void OnFirstDataLoggedInCondition(IEnumerable<ILantariaDataItem> data)
        {
        }

        private void SetReferenceValue(ILantariaDataItem dataItem)
        {
            _referenceDeltaValueFrequency = DataStorageRule.DeltaValueFrequency.ConvertToReference().Value;

            if (dataItem.Configuration is IStaticDataEntity staticDataEntity)
            {
                // Step is DeltaValueFdr percent of the display range, e.g. max 120, min -20,
                // DeltaValueFdr 5 gives (120 - (-20)) / 100 * 5 = 7.
                _referenceDeltaValueFdr = (staticDataEntity.MaxFullDisplayValue.ConvertToReference().Value - staticDataEntity.MinFullDisplayValue.ConvertToReference().Value) / 100 * DataStorageRule.DeltaValueFdr.Value;
            }

            // Absolute values keep the thresholds non-negative even for a negative configured step
            // or an inverted range.
            _referenceDeltaValueFrequency = Math.Abs(_referenceDeltaValueFrequency);
            _referenceDeltaValueFdr = Math.Abs(_referenceDeltaValueFdr);
        }

        private void CreateLoggingGroups(ConditionalValueBasedLoggingRule dataStorageRule)
        {
            // Only entities whose IsActive is true get a group; other entities are skipped by
            // OnConditionMatching.
            IList<IDataEntity> dataEntities = dataStorageRule.Group.Entities.Where(e => e.IsActive == true).ToList();

            switch (dataStorageRule.LoggingScope)
            {
                case LoggingRuleScope.System:
                    LoggingGroupLoggerInformation systemLoggingGroup = new LoggingGroupLoggerInformation(dataStorageRule, "System");

                    foreach (var dataEntity in dataEntities)
                    {
                        systemLoggingGroup.AddEntityToLog(dataEntity.Identifier);
                        // Dictionary.Add throws if the same identifier appears twice.
                        _loggingGroupsByEntity.Add(dataEntity.Identifier, systemLoggingGroup);
                    }
                    break;

                case LoggingRuleScope.Rack:
                    // One group per ProcessingBlock; its entities trigger and get logged together.
                    var entityByProcessBlocks = dataEntities.GroupBy(e => e.ProcessingBlock);

                    foreach (var entityByProcessBlock in entityByProcessBlocks)
                    {
                        var rackLoggingGroup = new LoggingGroupLoggerInformation(dataStorageRule, $"Rack <{entityByProcessBlock.Key.GetObjectHierarchy(ConfigurationView.Hardware)}");

                        foreach (var dataEntity in entityByProcessBlock)
                        {
                            rackLoggingGroup.AddEntityToLog(dataEntity.Identifier);
                            _loggingGroupsByEntity.Add(dataEntity.Identifier, rackLoggingGroup);
                        }
                    }
                    break;

                case LoggingRuleScope.Sensor:

                    foreach (var dataEntity in dataEntities)
                    {
                        // Sensor scope: every entity is its own group, so a trigger logs only that
                        // entity.
                        var sensorLoggingGroup = new LoggingGroupLoggerInformation(dataStorageRule, $"Sensor {dataEntity.GetObjectHierarchy(ConfigurationView.Hardware)}");
                        sensorLoggingGroup.AddEntityToLog(dataEntity.Identifier);
                        _loggingGroupsByEntity.Add(dataEntity.Identifier, sensorLoggingGroup);
                    }
                    break;

                default:
                    // Any scope other than the three handled ones makes construction fail.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Adds each group entity's item from the batch, preceded by the buffer's newest item, to
        /// dataToLog, or else the buffer item at exactly timeStamp plus one earlier item to
        /// dataToLogUsingPreLogging; then records timeStamp as missing if any entity had neither.
        /// </summary>
        private void PopulateLoggedDataItems(DateTime timeStamp, IEnumerable<ILantariaDataItem> receivedDataItems, LoggingGroupLoggerInformation loggingGroup, List<ILantariaDataItem> dataToLog, List<ILantariaDataItem> dataToLogUsingPreLogging)
        {
            var numberOfDataFound = 0;

            foreach (var dataEntityToLog in loggingGroup.DataEntitiesToLog)                                               // For each data to be logged in this group
            {
                // Linear search of the batch for each group entity.
                var dataReceivedNow = receivedDataItems.FirstOrDefault(i => i.EntityIdentifier.Equals(dataEntityToLog));        // Retrieve data if it has been received in the same iteration.

                if (dataReceivedNow is not null)
                {
                    numberOfDataFound++;

                    // The buffer's newest item is added only while the received item is not yet in
                    // the output, so it lands just before it.
                    if (DataBuffer.TryGetLastData(dataEntityToLog, out ILantariaDataItem? previousData) && !dataToLog.Contains(dataReceivedNow))
                    {
                        dataToLog.Add(previousData);
                    }

                    if (!dataToLog.Contains(dataReceivedNow))
                    {
                        dataToLog.Add(dataReceivedNow);
                    }
                }
                else if (DataBuffer.TryGetData(dataEntityToLog, timeStamp, 1, out List<ILantariaDataItem>? dataFromBuffer)) // If no data has been received for this entity then search in the data in the buffer.
                {
                    // The buffer must hold an item with exactly this timestamp; one earlier item
                    // is returned with it when available.
                    numberOfDataFound++;

                    foreach (var dataItemTolog in dataFromBuffer!)
                    {
                        if (!dataToLogUsingPreLogging.Contains(dataItemTolog))
                        {
                            dataToLogUsingPreLogging.Add(dataItemTolog);
                        }
                    }
                }
            }

            // Example: a group of 3 entities with 2 found adds timeStamp once; later items at that
            // timestamp are then logged by the catch-up paths.
            if (numberOfDataFound < loggingGroup.DataEntitiesToLog.Count && !loggingGroup.MissingLoggedDataTimestamps.Contains(timeStamp))
            {
                loggingGroup.MissingLoggedDataTimestamps.Add(timeStamp);
            }
        }
    }
}
