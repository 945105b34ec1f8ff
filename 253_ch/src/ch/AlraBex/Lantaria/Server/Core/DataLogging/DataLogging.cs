/*
 * Base for rule-driven logging. The constructor checks and stores the rule, then creates a
 * consumer controller for every entity in the rule's group and for every data, state and event
 * entity the rule uses. It also works out which used data entities lie outside the group, and
 * AddDataItemsToLog drops the items of those entities. Dispose releases every controller created
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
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
using ch.AlraBex.Lantaria.Server.Core.DataLogging;


namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
  /// <summary>
  /// Class to log data items to the LANTARIA according to the data storage rule.
  /// </summary>
  internal abstract class DataLogging<T> : DataLogging, IDataLogging, IDataLoggingMethod where T : DataStorageRule
  {
    /// <summary>
    /// This is zero unless a subclass overrides it, and only the controllers of group entities
    /// receive it as their required update rate.
    /// </summary>
    protected virtual TimeSpan LoggingRate { get; } = TimeSpan.Zero;

    /// <summary>
    /// The data logging rule which the DataStorageManager uses to log the data
    /// </summary>
    public T DataStorageRule { get; }

    DataStorageRule IDataLogging.DataStorageRule => DataStorageRule;

    /// <summary>
    /// Maps each entity identifier to its controllers. An entity that is both in the group and
    /// among the used entities gets more than one.
    /// </summary>
    public override Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers => m_dataConsumerEntityControllers;

    /// <summary>
    /// Becomes true once any used data, state or event entity is given a slot in the last item
    /// tables.
    /// </summary>
    protected override bool PopulateLastReceivedItems => m_populateLastReceivedItems;

    protected List<ILantariaDataEntityIdentifier> EntityIdentifiersToFilter { get; }

    private readonly Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> m_dataConsumerEntityControllers = new Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>>();
    private bool m_populateLastReceivedItems;

    protected DataLogging(ControllerGetterDelegate controllerGetter, T dataStorageRule, bool logData)
      : base(controllerGetter, logData)
    {
      if (dataStorageRule == null) throw new ArgumentNullException(nameof(dataStorageRule));

      // Assigned before InitializeControllers, because that method reads the rule and LoggingRate,
      // and overrides of LoggingRate may derive it from the rule.
      DataStorageRule = dataStorageRule;
      InitializeControllers();
      // Example: with used data entities A and B and a group holding only A, the filter is B, so
      // items of B are left out of the logged data. Matching uses entity equality.
      EntityIdentifiersToFilter = DataStorageRule.UsedDataEntities.Except(DataStorageRule.Group.AllEntities).Select(e => e.Identifier).ToList();
    }

    public override void Dispose()
    {
      base.Dispose();
      // Every controller is disposed, including several for the same entity, and then the map is
      // emptied.
      foreach (var controller in m_dataConsumerEntityControllers.SelectMany(c => c.Value))
      {
        controller.Dispose();
      }

      m_dataConsumerEntityControllers.Clear();
    }

    /// <summary>
    /// Method that adds the data items to log, leaving out the items of the entities to filter.
    /// </summary>
    /// <param name="dataToLog">Thes data to log according to the data logging rule</param>
    /// <param name="data">The data including all new data items</param>
    protected virtual void AddDataItemsToLog(DataLoggingEvaluationResult dataToLog, IEnumerable<ILantariaDataItem> data)
    {
      // When every used data entity is also in the group, the filter is empty and all items pass
      // through.
      dataToLog.AddItems(data.Where(e => !EntityIdentifiersToFilter.Contains(e.EntityIdentifier)));
    }

    /// <summary>
    /// Method called to initizalize the controllers.
    /// This method is only called inside the constructor.
    /// </summary>
    private void InitializeControllers()
    {
      foreach (var entity in DataStorageRule.Group.AllEntities)
      {
        // Every group entity must yield an IDataConsumerDataEntityController or the cast throws.
        // Each controller's IsUsed follows LogData, and it gets the logging rate.
        var controller = (IDataConsumerDataEntityController)ControllerGetter(entity, DataCreationFlag.DataControllerWithDataBinding | DataCreationFlag.Notifiers | DataCreationFlag.InitializeController);
        controller.IsUsed = LogData;
        controller.RequiredUpdateRate = LoggingRate;
        // A list is created the first time an identifier appears, so a repeated entity adds a
        // controller instead of hitting a duplicate key.
        if (!m_dataConsumerEntityControllers.TryGetValue(entity.Identifier, out var consumerControllers))
        {
          consumerControllers = new List<IDataConsumerEntityController>();
          m_dataConsumerEntityControllers.Add(entity.Identifier, consumerControllers);
        }

        consumerControllers.Add(controller);
      }

      foreach (var entity in DataStorageRule.UsedDataEntities)
      {
        // A null slot per used data entity is reserved before any item arrives. These controllers
        // get no required update rate.
        LastDataItems.Add(entity.Identifier, null);
        m_populateLastReceivedItems = true;
        var controller = (IDataConsumerDataEntityController)ControllerGetter(entity, DataCreationFlag.DataControllerWithDataBinding | DataCreationFlag.Notifiers | DataCreationFlag.InitializeController);
        controller.IsUsed = LogData;
        if (!m_dataConsumerEntityControllers.TryGetValue(entity.Identifier, out var consumerControllers))
        {
          consumerControllers = new List<IDataConsumerEntityController>();
          m_dataConsumerEntityControllers.Add(entity.Identifier, consumerControllers);
        }

        consumerControllers.Add(controller);
      }

      // State and event entities follow the same pattern, each with its own controller interface
      // and last item table.
      foreach (var entity in DataStorageRule.UsedStateEntities)
      {
        LastStateItems.Add(entity.Identifier, null);
        m_populateLastReceivedItems = true;
        var controller = (IDataConsumerStateEntityController)ControllerGetter(entity, DataCreationFlag.DataControllerWithDataBinding | DataCreationFlag.Notifiers | DataCreationFlag.InitializeController);
        controller.IsUsed = LogData;
        if (!m_dataConsumerEntityControllers.TryGetValue(entity.Identifier, out var consumerControllers))
        {
          consumerControllers = new List<IDataConsumerEntityController>();
          m_dataConsumerEntityControllers.Add(entity.Identifier, consumerControllers);
        }

        consumerControllers.Add(controller);
      }

      foreach (var entity in DataStorageRule.UsedEventEntities)
      {
        LastEventItems.Add(entity.Identifier, null);
        m_populateLastReceivedItems = true;
        var controller = (IDataConsumerEventEntityController)ControllerGetter(entity, DataCreationFlag.DataControllerWithDataBinding | DataCreationFlag.Notifiers | DataCreationFlag.InitializeController);
        controller.IsUsed = LogData;
        if (!m_dataConsumerEntityControllers.TryGetValue(entity.Identifier, out var consumerControllers))
        {
          consumerControllers = new List<IDataConsumerEntityController>();
          m_dataConsumerEntityControllers.Add(entity.Identifier, consumerControllers);
        }

        consumerControllers.Add(controller);
      }
    }
  }
}
