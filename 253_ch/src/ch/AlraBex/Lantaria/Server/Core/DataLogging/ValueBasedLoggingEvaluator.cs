using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    internal class ValueBasedLoggingEvaluator : ConditionalDataLoggingEvaluator<ConditionalValueBasedLoggingRule>
    {
        public override string Name => "Value Based Logging Evaluator";

        protected override bool PopulateDataBuffer { get; } = true;

        protected override TimeSpan LoggingRate => DataStorageRule.UpdateRate;

        private readonly Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> _lastLoggedDataItems = new Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>();

        private readonly Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> _lastReceivedDataItems = new Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>();

        private readonly List<ILantariaDataEntityIdentifier> _loggingGroupsEntity = new List<ILantariaDataEntityIdentifier>();

        private float _referenceDeltaValueFdr;

        private float _referenceDeltaValueFrequency;

        public ValueBasedLoggingEvaluator(IDataLoggingManager dataLoggingManager, DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, ConditionalValueBasedLoggingRule dataStorageRule, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize) : base(dataLoggingManager, controllerGetter, dataStorageRule, logData, dataLoggingEvaluatorsBufferSize)
        {
        }

        protected override bool OnConditionEnter()
        {
            return true;
        }

        protected override bool OnConditionLeave()
        {
            return true;
        }

        protected override bool OnConditionMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            IEnumerable<ILantariaDataItem> itemsToLog = null;
            lock (_lastLoggedDataItems)
            {
                foreach (ILantariaDataItem receivedData in receivedDataItems)
                {
                    var isScalar = receivedData.DataType != DataType.Phasor && receivedData.DataType != DataType.FrequencyLine;
                    var frequency = 0f;

                    if (receivedData.TryGetAmplitude(out var amplitude))
                    {
                        if (isScalar || receivedData.TryGetFrequency(out frequency))
                        {
                            if (!_lastLoggedDataItems.TryGetValue(receivedData.EntityIdentifier, out var lastLoggedData))
                            {
                                _lastLoggedDataItems.Add(receivedData.EntityIdentifier, receivedData);
                                itemsToLog = _lastLoggedDataItems.Values.ToArray();
                            }
                            else
                            {
                                SetReferenceValue(receivedData);
                                if (lastLoggedData.TryGetAmplitude(out var lastAmplitude) && Math.Abs(lastAmplitude - amplitude) >= _referenceDeltaValueFdr)
                                {
                                    if (isScalar || (lastLoggedData.TryGetFrequency(out var lastFrequency) && Math.Abs(lastFrequency - frequency) >= _referenceDeltaValueFrequency))
                                    {
                                        _lastLoggedDataItems[receivedData.EntityIdentifier] = receivedData;
                                        CreateLoggingGroups(DataStorageRule, receivedData);
                                        itemsToLog = receivedDataItems.Where(d => _loggingGroupsEntity.Contains(d.EntityIdentifier)).ToArray();
                                        itemsToLog.ForEach(data => _lastLoggedDataItems[data.EntityIdentifier] = data);
                                        itemsToLog = _lastReceivedDataItems.Values.Concat(itemsToLog).ToArray();
                                    }
                                }
                            }

                            _lastReceivedDataItems[receivedData.EntityIdentifier] = receivedData;
                        }
                    }
                }
            }

            dataItemsToLog = itemsToLog;
            if (dataItemsToLog == null)
            {
                return false;
            }

            return dataItemsToLog.Any();
        }

        protected override bool OnConditionNotMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            dataItemsToLog = Enumerable.Empty<ILantariaDataItem>();
            lock (_lastLoggedDataItems)
            {
                _lastLoggedDataItems.Clear();
                _lastReceivedDataItems.Clear();
            }

            return true;
        }

        protected override void OnFirstDataLoggedInCondition(IEnumerable<ILantariaDataItem> loggedData)
        {
        }

        private void SetReferenceValue(ILantariaDataItem dataItem)
        {
            _referenceDeltaValueFrequency = DataStorageRule.DeltaValueFrequency.ConvertToReference().Value;
            if (dataItem.Configuration is IStaticDataEntity configuration)
            {
                _referenceDeltaValueFdr = ((configuration.MaxFullDisplayValue.ConvertToReference().Value - configuration.MinFullDisplayValue.ConvertToReference().Value) / 100) * DataStorageRule.DeltaValueFdr.Value;
            }

            _referenceDeltaValueFrequency = Math.Abs(_referenceDeltaValueFrequency);
            _referenceDeltaValueFdr = Math.Abs(_referenceDeltaValueFdr);
        }

        private void CreateLoggingGroups(ConditionalValueBasedLoggingRule dataStorageRule, ILantariaDataItem receivedDataItem)
        {
            _loggingGroupsEntity.Clear();
            var usedEventEntities = dataStorageRule.UsedEventEntities.ToList();

            switch (dataStorageRule.LoggingScope)
            {
                case LoggingRuleScope.LoggingGroup:
                    foreach (var entity in dataStorageRule.Group.Entities.Where(e => e.IsActive))
                    {
                        if (!_loggingGroupsEntity.Contains(entity.Identifier))
                        {
                            _loggingGroupsEntity.Add(entity.Identifier);
                        }
                    }
                    break;

                case LoggingRuleScope.ProcessingBlock:
                    ProcessingBlock processingBlock = null;
                    foreach (var eventEntity in usedEventEntities)
                    {
                        if (eventEntity.ConfigurationNode is IDataEntity dataEntity && dataEntity.Identifier.Equals(receivedDataItem.Configuration.Identifier))
                        {
                            processingBlock = dataEntity.ProcessingBlock;
                            break;
                        }
                    }

                    if (processingBlock != null)
                    {
                        foreach (var entity in dataStorageRule.Group.Entities.Where(e => e.IsActive && Equals(e.ProcessingBlock, processingBlock)))
                        {
                            if (!_loggingGroupsEntity.Contains(entity.Identifier))
                            {
                                _loggingGroupsEntity.Add(entity.Identifier);
                            }
                        }
                    }
                    break;

                case LoggingRuleScope.DataEntity:
                    foreach (var eventEntity in usedEventEntities)
                    {
                        if (eventEntity.ConfigurationNode is IDataEntity dataEntity && dataEntity.Identifier.Equals(receivedDataItem.Configuration.Identifier) && !_loggingGroupsEntity.Contains(dataEntity.Identifier))
                        {
                            _loggingGroupsEntity.Add(dataEntity.Identifier);
                        }
                    }
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
