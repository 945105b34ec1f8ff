/*
 * Decides which data items to log while the rule's condition matches, by comparing each incoming
 * item with the last logged item of its entity. Items without an amplitude are ignored, as are
 * phasor and frequency-line items without a frequency. The first item of an entity since the last
 * reset is logged at once, along with the other baselines and the data of PreviousReceivedItem.
 * Later items trigger logging only when the amplitude change reaches a share of the display range
 * and, for phasor and frequency-line items, the frequency change also reaches the rule's delta.
 * The two item caches are updated under a lock in OnConditionMatching and emptied in
 * OnConditionNotMatching.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Server.Core.DataLogging;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
  /// <summary>
  /// Conditional value based logging class
  /// </summary>
  internal class ConditionalValueBasedLogging : ConditionalDataLogging<ConditionalValueBasedLoggingRule>
  {
    public override string Name => "Conditional Value Based Logging";

    protected override TimeSpan LoggingRate => DataStorageRule.UpdateRate;

    /// <summary>
    /// The last data item lister to compare the data, which means all logge data items
    /// </summary>
    private readonly IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> _lastLoggedDataItems = new ConcurrentDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>();

    /// <summary>
    /// Dictionary containing last received data items per entity
    /// </summary>
    private readonly IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> _lastReceivedDataItems = new ConcurrentDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>();

    /// <summary>
    /// List of relevand data entities to log
    /// </summary>
    private readonly List<ILantariaDataEntityIdentifier> _loggingGroupsEntity = new List<ILantariaDataEntityIdentifier>();

    /// <summary>
    /// The delta value for fdr, calculated after the first loggings
    /// </summary>
    private float _referenceDeltaValueFdr;

    /// <summary>
    /// The delta value for frequency, calculated after the first loggings
    /// </summary>
    private float _referenceDeltaValueFrequency;

    /// <summary>
    /// Initializes a new instance of the <see cref="ConditionalValueBasedLogging"/> class. Parameter check must be done in calling method.
    /// </summary>
    /// <param name="controllerGetter">The method being able to create an entity controller for a given entity</param>
    /// <param name="dataStorageRule">The conditional value based data storage rule which the DataStorageManager uses to log the data</param>
    /// <param name="logData">Indicates if the data needs to be logged or not</param>
    public ConditionalValueBasedLogging(ControllerGetterDelegate controllerGetter, ConditionalValueBasedLoggingRule dataStorageRule, bool logData)
      : base(controllerGetter, dataStorageRule, logData)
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

    /// <summary>
    /// The batch is walked in order, and only the list chosen by the last trigger survives, so an
    /// earlier trigger in the same batch is replaced. Returns false when nothing triggered;
    /// otherwise it returns whether that list has any items.
    /// </summary>
    protected override bool OnConditionMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
    {
      IEnumerable<ILantariaDataItem> itemsToLog = null;
      lock (_lastLoggedDataItems)
      {
        IEnumerable<ILantariaDataItem> previousReceivedItem = null;
        foreach (ILantariaDataItem receivedData in receivedDataItems)
        {
          // Phasor and frequency-line items need both amplitude and frequency, while all other
          // data types are judged by amplitude alone with frequency left at 0.
          var isScalar = receivedData.DataType != DataType.Phasor && receivedData.DataType != DataType.FrequencyLine;
          var frequency = 0f;

          if (receivedData.TryGetAmplitude(out var amplitude))
          {
            if (isScalar || receivedData.TryGetFrequency(out frequency))
            {
              // This is the first item for this entity since the last reset. It becomes the
              // baseline and is logged without any change check.
              if (!_lastLoggedDataItems.TryGetValue(receivedData.EntityIdentifier, out var lastLoggedData))
              {
                _lastLoggedDataItems.Add(receivedData.EntityIdentifier, receivedData);
                previousReceivedItem = PreviousReceivedItem?.Data;
                itemsToLog = previousReceivedItem == null ? _lastLoggedDataItems.Values : _lastLoggedDataItems.Values.Concat(previousReceivedItem);
              }
              else
              {
                // The thresholds are recomputed before each comparison, so the amplitude threshold
                // follows the display range of the entity being checked.
                SetReferenceValue(receivedData);
                // Example: a display range of 0 to 200 with DeltaValueFdr 5 gives a threshold of
                // 10. A baseline amplitude of 50 then triggers at 60 or 40 but not at 55. A
                // baseline without an amplitude never triggers.
                if (lastLoggedData.TryGetAmplitude(out var lastAmplitude) && Math.Abs(lastAmplitude - amplitude) >= _referenceDeltaValueFdr)
                {
                  // Non-scalar items must pass both the amplitude check and the frequency check,
                  // and a baseline without a frequency blocks logging.
                  if (isScalar || (lastLoggedData.TryGetFrequency(out var lastFrequency) && Math.Abs(lastFrequency - frequency) >= _referenceDeltaValueFrequency))
                  {
                    _lastLoggedDataItems[receivedData.EntityIdentifier] = receivedData;
                    CreateLoggingGroups(DataStorageRule, receivedData);
                    // Only items in this batch whose entities are in the logging group are logged,
                    // and they become the new baselines. The last received item of every entity is
                    // put in front of them.
                    itemsToLog = receivedDataItems.Where(d => _loggingGroupsEntity.Contains(d.EntityIdentifier)).ToArray();
                    itemsToLog.ForEach(data => _lastLoggedDataItems[data.EntityIdentifier] = data);
                    itemsToLog = _lastReceivedDataItems.Values.Concat(itemsToLog);
                  }
                }
              }
              // Recorded whether or not the item was logged, so the next trigger also carries the
              // newest item of each entity.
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

    /// <summary>
    /// Clearing both caches makes the first item per entity after the next match an unchecked
    /// baseline again. Nothing is logged here.
    /// </summary>
    protected override bool OnConditionNotMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
    {
      dataItemsToLog = Enumerable.Empty<ILantariaDataItem>();
      _lastLoggedDataItems.Clear();
      _lastReceivedDataItems.Clear();
      return true;
    }

    protected override void OnFirstDataLoggedInCondition()
    {
      // nothing to do currently
    }

    /// <summary>
    /// The frequency threshold is the rule's delta in reference units. The amplitude threshold is
    /// DeltaValueFdr percent of max minus min full display value, and it is only set for
    /// IStaticDataEntity configurations; otherwise the previous value, initially 0, stays.
    /// </summary>
    private void SetReferenceValue(ILantariaDataItem dataItem)
    {
      _referenceDeltaValueFrequency = DataStorageRule.DeltaValueFrequency.ConvertToReference().Value;
      if (dataItem.Configuration is IStaticDataEntity configuration)
      {
        _referenceDeltaValueFdr = ((configuration.MaxFullDisplayValue.ConvertToReference().Value - configuration.MinFullDisplayValue.ConvertToReference().Value) / 100) * DataStorageRule.DeltaValueFdr.Value;
      }

      // Absolute values keep the checks usable when a delta or an inverted display range comes out
      // negative.
      _referenceDeltaValueFrequency = Math.Abs(_referenceDeltaValueFrequency);
      _referenceDeltaValueFdr = Math.Abs(_referenceDeltaValueFdr);
    }

    /// <summary>
    /// Rebuilds, according to the rule's scope, the entities whose items are logged when the given
    /// item triggers. Only event entities whose configuration node is an IDataEntity count.
    /// </summary>
    private void CreateLoggingGroups(ConditionalValueBasedLoggingRule dataStorageRule, ILantariaDataItem receivedDataItems)
    {
      _loggingGroupsEntity.Clear();
      var usedEventEntites = dataStorageRule.UsedEventEntities.ToList();

      switch (dataStorageRule.LoggingScope)
      {
        // Channel scope takes every data entity behind the rule's event entities, whichever one
        // triggered.
        case LoggingRuleScope.Channel:
          var dataEntities = usedEventEntites.Select(e => e.ConfigurationNode as IDataEntity).ToArray();
          foreach (var dataEntity in dataEntities)
          {
            if (dataEntity == null) continue;

            if (!_loggingGroupsEntity.Contains(dataEntity.Identifier))
            {
              _loggingGroupsEntity.Add(dataEntity.Identifier);
            }
          }
          break;

        // ProcessingBlock scope finds the processing block of the event entity matching the
        // triggering item, then takes every active group entity in that block. If nothing matches,
        // the list stays empty.
        case LoggingRuleScope.ProcessingBlock:
          ProcessingBlock processingBlock = null;
          foreach (var eventEntity in usedEventEntites)
          {
            var dataEntity = eventEntity.ConfigurationNode as IDataEntity;

            if (dataEntity == null)
            {
              continue;
            }

            if (dataEntity.Identifier.Equals(receivedDataItems.Configuration.Identifier))
            {
              processingBlock = dataEntity.ProcessingBlock;
              break;
            }
          }

          if (processingBlock != null)
          {
            var loggingGroup = dataStorageRule.Group.Entities.Where(e => e.IsActive && Equals(e.ProcessingBlock, processingBlock)).ToArray();
            foreach (var entity in loggingGroup)
            {
              if (!_loggingGroupsEntity.Contains(entity.Identifier))
              {
                _loggingGroupsEntity.Add(entity.Identifier);
              }
            }
          }
          break;

        // Transducer scope takes only the triggering entity, and only if it is one of the rule's
        // event entities.
        case LoggingRuleScope.Transducer:
          dataEntities = usedEventEntites.Select(e => e.ConfigurationNode as IDataEntity).ToArray();

          foreach (var dataEntity in dataEntities)
          {
            if (dataEntity == null || !dataEntity.Identifier.Equals(receivedDataItems.Configuration.Identifier))
            {
              continue;
            }

            if (!_loggingGroupsEntity.Contains(dataEntity.Identifier))
            {
              _loggingGroupsEntity.Add(dataEntity.Identifier);
            }
          }
          break;

        default: throw new ArgumentOutOfRangeException();
      }
    }
  }
}
