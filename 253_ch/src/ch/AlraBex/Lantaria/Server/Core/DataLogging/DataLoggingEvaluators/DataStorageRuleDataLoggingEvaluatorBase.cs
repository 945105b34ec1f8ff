/*
 * Base for evaluators that log data under a DataStorageRule. The constructor asks the manager
 * which entities the rule uses and gets a consumer controller for each group entity and each used
 * data, state and event entity. It then builds a filter list of used entities outside the group,
 * so their items never reach the log. LogDataComingFromLocalDataBuffer feeds buffered items back
 * into the manager grouped by timestamp. Dispose releases every controller gathered at
 * construction.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging.DataLoggingEvaluators;

internal abstract class DataStorageRuleDataLoggingEvaluatorBase<T> : DataLoggingEvaluatorBase, IDataLoggingEvaluator, IDisposable
    where T : DataStorageRule
{
    /// <summary>
    /// Starts false and becomes true as soon as the rule uses at least one data, state or event
    /// entity.
    /// </summary>
    private bool _populateLastReceivedItems;

    private readonly IDataLoggingManager _dataLoggingManager;

    private readonly IEnumerable<IDataEntity> _dataStorageRuleUsedDataEntities;

    /// <summary>
    /// One entity can be both a group member and a used entity, so each identifier maps to a list,
    /// which can hold several controllers.
    /// </summary>
    private readonly Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> _dataConsumerEntityControllers = [];

    public T DataStorageRule { get; }

    public int DataBufferLoggerIdentifier { get; }

    DataStorageRule IDataLoggingEvaluator.DataStorageRule => DataStorageRule;

    public override Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers => _dataConsumerEntityControllers;

    protected override bool PopulateLastReceivedItems => _populateLastReceivedItems;

    protected virtual TimeSpan LoggingRate { get; } = TimeSpan.Zero;

    /// <summary>
    /// A fresh Guid per instance, so data fed back by each evaluator carries its own handler
    /// identifier.
    /// </summary>
    protected DataHandlerIdentifier LocalDataBufferDataHandlerIdentifier = new DataHandlerIdentifier(Guid.NewGuid());

    /// <summary>
    /// Identifiers of entities the rule uses that are not in its group; their data items are
    /// dropped before logging.
    /// </summary>
    protected List<ILantariaDataEntityIdentifier> EntityIdentifiersToFilter { get; }

    /// <summary>
    /// Construction order matters: used entities must be fetched before InitializeControllers reads
    /// them, and the filter list needs them too. InitializeControllers reads the virtual
    /// LoggingRate while the derived constructor body has not run yet, so an override must not
    /// depend on state set there.
    /// </summary>
    protected DataStorageRuleDataLoggingEvaluatorBase(IDataLoggingManager dataLoggingManager, EntityControllerGetter controllerGetter, T dataStorageRule, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize)
        : base(controllerGetter, logData, dataLoggingEvaluatorsBufferSize)
    {
        ExceptionHelper.ThrowIfNull(dataLoggingManager, nameof(dataLoggingManager));
        _dataLoggingManager = dataLoggingManager;
        DataStorageRule = dataStorageRule ?? throw new ArgumentNullException(nameof(dataStorageRule));

        _dataStorageRuleUsedDataEntities = _dataLoggingManager.GetDataStorageRuleUsedEntities(DataStorageRule);

        InitializeControllers();
        // Takes the current UniqueId and then increments it, giving each instance its own buffer
        // logger identifier.
        DataBufferLoggerIdentifier = UniqueId++;
        // Except compares the entities themselves. For example, used {A, B} and group {B, C} give
        // a filter of [A], so items from A are dropped and items from B and C are kept.
        EntityIdentifiersToFilter = _dataStorageRuleUsedDataEntities.Except(DataStorageRule.Group.AllEntities).Select(static e => e.Identifier).ToList();
    }

    /// <summary>
    /// Runs base cleanup first, then disposes every controller and clears the map. A second call
    /// finds the map empty and disposes no controller twice.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        foreach (IDataConsumerEntityController dataConsumerEntityController in _dataConsumerEntityControllers.SelectMany(static c => c.Value))
        {
            dataConsumerEntityController.Dispose();
        }

        _dataConsumerEntityControllers.Clear();
    }

    protected virtual void AddDataItemsToLog(DataLoggingEvaluationResult dataToLog, IEnumerable<ILantariaDataItem> data)
    {
        // Keeps only items whose entity identifier is not in the filter list, a linear search per
        // item.
        dataToLog.DataItemsToLog.AddRange(data.Where(e => !EntityIdentifiersToFilter.Contains(e.EntityIdentifier)));
    }

    /// <summary>
    /// Items sharing one timestamp become a single static ConsumedData, sent to the manager under
    /// this evaluator's handler identifier. Three items at two distinct timestamps produce two
    /// ConsumeData calls.
    /// </summary>
    protected void LogDataComingFromLocalDataBuffer(IEnumerable<ILantariaDataItem> dataItems)
    {
        foreach (IGrouping<DateTime, ILantariaDataItem> item in dataItems.GroupBy(static i => i.TimeStamp))
        {
            ConsumedData consumedData = new ConsumedData(item.Key, LocalDataBufferDataHandlerIdentifier, DataCreationFlag.Static);
            consumedData.AddItems(item);
            _dataLoggingManager.ConsumeData(_dataLoggingManager, consumedData);
        }
    }

    /// <summary>
    /// Only group entities get RequiredUpdateRate set. Used data, state and event entities also get
    /// a null slot in the matching last-item map, which makes PopulateLastReceivedItems true.
    /// </summary>
    private void InitializeControllers()
    {
        foreach (IDataEntity data in DataStorageRule.Group.AllEntities)
        {
            // Each controller is requested with BufferIfNotUsed and Static and cast to the
            // consumer interface; a controller of another kind throws InvalidCastException.
            IDataConsumerDataEntityController dataConsumerDataEntityController = (IDataConsumerDataEntityController)ControllerGetter(data, DataCreationFlag.BufferIfNotUsed | DataCreationFlag.Static);
            dataConsumerDataEntityController.IsUsed = LogData;
            dataConsumerDataEntityController.RequiredUpdateRate = LoggingRate;
            if (!_dataConsumerEntityControllers.TryGetValue(data.Identifier, out var value))
            {
                value = new List<IDataConsumerEntityController>();
                _dataConsumerEntityControllers.Add(data.Identifier, value);
            }

            value.Add(dataConsumerDataEntityController);
        }

        foreach (IDataEntity dataStorageRuleUsedDataEntity in _dataStorageRuleUsedDataEntities)
        {
            LastDataItems.Add(dataStorageRuleUsedDataEntity.Identifier, null);
            _populateLastReceivedItems = true;
            IDataConsumerDataEntityController dataConsumerDataEntityController2 = (IDataConsumerDataEntityController)ControllerGetter(dataStorageRuleUsedDataEntity, DataCreationFlag.BufferIfNotUsed | DataCreationFlag.Static);
            dataConsumerDataEntityController2.IsUsed = LogData;
            if (!_dataConsumerEntityControllers.TryGetValue(dataStorageRuleUsedDataEntity.Identifier, out var value2))
            {
                value2 = new List<IDataConsumerEntityController>();
                _dataConsumerEntityControllers.Add(dataStorageRuleUsedDataEntity.Identifier, value2);
            }

            value2.Add(dataConsumerDataEntityController2);
        }

        foreach (ILantariaStateEntity usedStateEntity in DataStorageRule.UsedStateEntities)
        {
            LastStateItems.Add(usedStateEntity.Identifier, null);
            _populateLastReceivedItems = true;
            IDataConsumerStateEntityController dataConsumerStateEntityController = (IDataConsumerStateEntityController)ControllerGetter(usedStateEntity, DataCreationFlag.BufferIfNotUsed | DataCreationFlag.Static);
            dataConsumerStateEntityController.IsUsed = LogData;
            if (!_dataConsumerEntityControllers.TryGetValue(usedStateEntity.Identifier, out var value3))
            {
                value3 = new List<IDataConsumerEntityController>();
                _dataConsumerEntityControllers.Add(usedStateEntity.Identifier, value3);
            }

            value3.Add(dataConsumerStateEntityController);
        }

        foreach (ILantariaEventEntity usedEventEntity in DataStorageRule.UsedEventEntities)
        {
            LastEventItems.Add(usedEventEntity.Identifier, null);
            _populateLastReceivedItems = true;
            IDataConsumerEventEntityController dataConsumerEventEntityController = (IDataConsumerEventEntityController)ControllerGetter(usedEventEntity, DataCreationFlag.BufferIfNotUsed | DataCreationFlag.Static);
            dataConsumerEventEntityController.IsUsed = LogData;
            if (!_dataConsumerEntityControllers.TryGetValue(usedEventEntity.Identifier, out var value4))
            {
                value4 = new List<IDataConsumerEntityController>();
                _dataConsumerEntityControllers.Add(usedEventEntity.Identifier, value4);
            }

            value4.Add(dataConsumerEventEntityController);
        }
    }
}
