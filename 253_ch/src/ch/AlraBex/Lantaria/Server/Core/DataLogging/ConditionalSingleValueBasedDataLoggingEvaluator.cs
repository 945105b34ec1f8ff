/*
 * Logs the active entities of a rule's group while the condition matches, each time the amplitude
 * of one watched entity has moved by at least a configured delta from the last value that
 * triggered logging. The constructor converts the delta once to reference units, either as a
 * physical value or as a percentage of the entity's full display range. On a trigger, each group
 * entity is taken from the current batch, or else from the data buffer at the same timestamp. If
 * some entities are still missing, the timestamp is remembered, and later batches carrying it are
 * logged in full whether or not the condition still matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Core.Configuration;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    internal class ConditionalSingleValueBasedDataLoggingEvaluator : ConditionalDataLoggingEvaluator<ConditionalSingleValueBasedLoggingRule>
    {
        public override string Name => StringTable.GetString(30397);

        protected override bool PopulateDataBuffer { get; } = true;

        private readonly float _referenceDeltaValue;

        private float? _lastRuleLoggedValue;

        private readonly LoggingGroupLoggerInformation _loggingGroup;

        public ConditionalSingleValueBasedDataLoggingEvaluator(IDataLoggingManager dataLoggingManager, DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, ConditionalSingleValueBasedLoggingRule dataStorageRule, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize) : base(dataLoggingManager, controllerGetter, dataStorageRule, logData, dataLoggingEvaluatorsBufferSize)
        {
            switch (dataStorageRule.Mode)
            {
                case LoggingRuleMode.PhysicalValue:
                    // Physical mode converts the configured delta to reference units as it stands.
                    _referenceDeltaValue = DataStorageRule.DeltaValue.ConvertToReference().Value;
                    break;
                case LoggingRuleMode.PercentFSD:
                    // Example: a full display range of 0 to 200 and a delta of 5 % give (200 − 0)
                    // / 100 × 5 = 10 reference units.
                    _referenceDeltaValue = (DataStorageRule.Entity.MaxFullDisplayValue.ConvertToReference().Value - DataStorageRule.Entity.MinFullDisplayValue.ConvertToReference().Value) / 100f * dataStorageRule.DeltaValue.Value;
                    break;
                default:
                    throw new NotSupportedException($"{StringTable.GetString(30071)}{dataStorageRule.Mode}");
            }

            // The absolute value keeps the comparison in OnConditionMatching meaningful for a
            // negative delta or an inverted display range.
            _referenceDeltaValue = Math.Abs(_referenceDeltaValue);
            // Null makes the first value seen trigger logging.
            _lastRuleLoggedValue = null;

            // Only entities that are active at construction are ever logged by this evaluator.
            var entities = DataStorageRule.Group.Entities.Where(e => e.IsActive).ToList();
            _loggingGroup = new LoggingGroupLoggerInformation(dataStorageRule, StringTable.GetString(29151));
            foreach (IDataEntity entity in entities)
            {
                _loggingGroup.AddEntityToLog(entity.Identifier);
            }
        }

        protected override bool OnConditionEnter()
        {
            return true;
        }

        protected override bool OnConditionLeave()
        {
            // Forgetting the last triggering value makes the first value of the next condition
            // period trigger logging regardless of the delta.
            _lastRuleLoggedValue = null;
            return true;
        }

        protected override bool OnConditionMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            var dataItemsInRule = new List<ILantariaDataItem>();
            var loggedDataInBufferButNotInRule = new List<ILantariaDataItem>();

            // The watched value is read from the latest known items, so it may come from an
            // earlier batch than receivedDataItems.
            if (TryGetValue(LastDataItems, out var value))
            {
                // Example: with a delta of 10 and a last triggering value of 50, a value of 58
                // does not trigger, while 61 does and becomes the new reference.
                if (!_lastRuleLoggedValue.HasValue || Math.Abs(_lastRuleLoggedValue.Value - value) >= _referenceDeltaValue)
                {
                    _lastRuleLoggedValue = value;
                    int dataEntitiesToLogCount = 0;
                    // Add last datas
                    foreach (var dataEntityToLog in _loggingGroup.DataEntitiesToLog)
                    {
                        var dataItem = receivedDataItems.FirstOrDefault(i => i.EntityIdentifier.Equals(dataEntityToLog));
                        if (dataItem != null)
                        {
                            dataEntitiesToLogCount++;
                            if (!dataItemsInRule.Contains(dataItem))
                            {
                                dataItemsInRule.Add(dataItem);
                            }
                        }
                        else if (DataBuffer.TryGetData(dataEntityToLog, LastReceivedTimeStamp, out var dataFromLoggerBuffer)) {
                        
                            dataEntitiesToLogCount++;
                            if (!loggedDataInBufferButNotInRule.Contains(dataFromLoggerBuffer))
                            {
                                loggedDataInBufferButNotInRule.Add(dataFromLoggerBuffer);
                            }
                        }
                    }

                    if (dataEntitiesToLogCount < _loggingGroup.DataEntitiesToLog.Count)
                    {
                        // We need to log the data later, as pre-log data are not all available
                        // We have to remember this timestamp to be able to identify the later data
                        _loggingGroup.MissingLoggedDataTimestamps.Add(LastReceivedTimeStamp);
                    }
                }
            }

            // This also runs when nothing triggered, so a later batch for a remembered timestamp
            // is logged in full.
            if (_loggingGroup.MissingLoggedDataTimestamps.Contains(LastReceivedTimeStamp))
            {
                // We have to add the received data because these are missing later datas
                foreach (ILantariaDataItem receivedDataItem in receivedDataItems)
                {
                    if (!dataItemsInRule.Contains(receivedDataItem))
                    {
                        dataItemsInRule.Add(receivedDataItem);
                    }
                }
            }

            LogDataComingFromLocalDataBuffer(loggedDataInBufferButNotInRule);

            dataItemsToLog = dataItemsInRule;

            // True only when there are items from this batch to log; buffered items were already
            // handed over above.
            return dataItemsToLog.Any();
        }

        protected override bool OnConditionNotMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            var dataItems = new List<ILantariaDataItem>();
            dataItemsToLog = dataItems;

            // Outside the condition, items are logged only to complete a remembered timestamp;
            // returning true tells the base that there is nothing to log.
            if (_loggingGroup.MissingLoggedDataTimestamps.Contains(LastReceivedTimeStamp))
            {
                // We have to add the received data because these are missing later datas
                foreach (ILantariaDataItem receivedDataItem in receivedDataItems)
                {
                    dataItems.Add(receivedDataItem);
                }
            }

            return dataItems.Count == 0;
        }

        protected override void OnFirstDataLoggedInCondition(IEnumerable<ILantariaDataItem> data)
        {
        }

        /// <summary>
        /// Fails when the watched entity has no item yet or its item has no amplitude; value is
        /// then 0 and must not be used.
        /// </summary>
        private bool TryGetValue(IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> dataItems, out float value)
        {
            if (dataItems.TryGetValue(DataStorageRule.Entity.Identifier, out var dataItem) &&
                dataItem != null)
            {
                return dataItem.TryGetAmplitude(out value);
            }

            value = 0;
            return false;
        }
    }
}
