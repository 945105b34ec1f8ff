/*
 * Logging evaluator for a fixed set of event entities. At construction it asks the controller
 * getter for one event controller per entity, marks each one as used or unused from the logData
 * flag, and groups the controllers by entity identifier. When consumed data arrives, only its
 * events are added to the evaluation result. Dispose runs the base cleanup first, then disposes
 * every controller it created and empties the grouping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Constraint;

internal class EventEntitiesLoggingEvaluator : DataLoggingEvaluatorBase
{
    /// <summary>
    /// Stored as given, without copying. InitializeControllers enumerates it once.
    /// </summary>
    private readonly IEnumerable<ILantariaEventEntity> m_eventEntitiesToLog;
    /// <summary>
    /// Entities that share an identifier share one list, so a list can hold more than one
    /// controller.
    /// </summary>
    private readonly Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> m_dataConsumerEntityControllers = new Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>>();

    public override Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers
    {
        get
        {
            return m_dataConsumerEntityControllers;
        }
    }

    public override string Name
    {
        get
        {
            return StringTable.GetString(21832);
        }
    }

    /// <summary>
    /// Has no setter or initializer and is not set in the constructor, so it reads false.
    /// </summary>
    protected override bool PopulateLastReceivedItems { get; }

    public EventEntitiesLoggingEvaluator(EntityControllerGetter controllerGetter, [IsNotNull] IEnumerable<ILantariaEventEntity> eventEntitiesToLog, bool logData)
        : base(controllerGetter, logData)
    {
        if (eventEntitiesToLog == null)
        {
            throw new ArgumentNullException(StringTable.GetString(21869));
        }

        m_eventEntitiesToLog = eventEntitiesToLog;
        InitializeControllers();
    }

    public override void Dispose()
    {
        base.Dispose();
        foreach(IDataConsumerEntityController dataConsumerEntityController in m_dataConsumerEntityControllers.SelectMany((KeyValuePair<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> c) => c.Value))
        {
            dataConsumerEntityController.Dispose();
        }
        // Emptied after disposal, so a later Dispose finds no controllers left to dispose.
        m_dataConsumerEntityControllers.Clear();
    }

    protected override void AddDataToLog(global::ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IConsumedData consumedData, global::ch.AlraBex.Lantaria.Server.Core.DataLogging.DataLoggingEvaluationResult dataToLog)
    {
	    dataToLog.AddItems(consumedData.Events);
    }

    private void InitializeControllers()
    {
        foreach(ILantariaEventEntity eventEntity in m_eventEntitiesToLog)
        {
	        // The flags ask for request, preview and log data together. The result is cast to the
	        // event controller type, and any other controller type makes the cast throw
	        // InvalidCastException.
	        global::ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States.IDataConsumerEventEntityController dataConsumerEventEntityController = (global::ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States.IDataConsumerEventEntityController)
		        ControllerGetter.Invoke(eventEntity, DataCreationFlag.Request | DataCreationFlag.Preview | DataCreationFlag.Log);
	        // With logData false the controller is still created and grouped; it is only marked
	        // unused.
	        dataConsumerEventEntityController.IsUsed = LogData;
            if (!m_dataConsumerEntityControllers.TryGetValue(eventEntity.Identifier, out var value))
            {
                value = new List<IDataConsumerEntityController>();
                m_dataConsumerEntityControllers.Add(eventEntity.Identifier, value);
            }
            value.Add(dataConsumerEventEntityController);
        }
    }
}
