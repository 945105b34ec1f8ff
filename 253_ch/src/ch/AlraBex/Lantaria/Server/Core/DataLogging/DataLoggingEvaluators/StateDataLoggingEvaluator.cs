/*
 * Logs events for a fixed set of event entities. The constructor requires a non-null entity
 * sequence and gets one consumer controller per entity, marked used when LogData is set.
 * AddDataToLog then copies every event of each consumed batch into the result without filtering.
 * It passes a zero buffer size to the base, and neither PopulateLastReceivedItems nor
 * PopulateDataBuffer is ever assigned, so both stay false. Dispose releases the controllers and
 * empties the map.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging.DataLoggingEvaluators;

internal class StateDataLoggingEvaluator : DataLoggingEvaluatorBase
{
    private readonly Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> m_dataConsumerEntityControllers = [];

    private readonly IEnumerable<ILantariaEventEntity> m_eventEntitiesToLog;

    public override Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers => m_dataConsumerEntityControllers;

    public override string Name => "States Data Logger";

    protected override bool PopulateLastReceivedItems { get; }

    protected override bool PopulateDataBuffer { get; }

    public StateDataLoggingEvaluator(EntityControllerGetter controllerGetter, IEnumerable<ILantariaEventEntity> eventEntitiesToLog, bool logData)
        : base(controllerGetter, logData, TimeSpan.Zero)
    {
        // The sequence is stored as given and enumerated once, when controllers are initialized.
        m_eventEntitiesToLog = eventEntitiesToLog ?? throw new ArgumentNullException(nameof(eventEntitiesToLog));
        InitializeControllers();
    }

    public override void Dispose()
    {
        base.Dispose();
        foreach (IDataConsumerEntityController dataConsumerEntityController in m_dataConsumerEntityControllers.SelectMany(static c => c.Value))
        {
            dataConsumerEntityController.Dispose();
        }

        m_dataConsumerEntityControllers.Clear();
    }

    protected override void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
    {
        // Adds all events of the batch, including any from entities outside the configured set.
        dataToLog.EventItemsToLog.AddRange(consumedData.Events);
    }

    /// <summary>
    /// The loop variable shares the field's name and hides it inside the loop, which is why the
    /// field is reached as this.m_eventEntitiesToLog. An entity listed twice gets two controllers
    /// under one identifier.
    /// </summary>
    private void InitializeControllers()
    {
        foreach (ILantariaEventEntity m_eventEntitiesToLog in this.m_eventEntitiesToLog)
        {
            IDataConsumerEventEntityController dataConsumerEventEntityController = (IDataConsumerEventEntityController)ControllerGetter(m_eventEntitiesToLog, DataCreationFlag.BufferIfNotUsed | DataCreationFlag.Static);
            dataConsumerEventEntityController.IsUsed = LogData;
            if (!m_dataConsumerEntityControllers.TryGetValue(m_eventEntitiesToLog.Identifier, out var value))
            {
                value = new List<IDataConsumerEntityController>();
                m_dataConsumerEntityControllers.Add(m_eventEntitiesToLog.Identifier, value);
            }

            value.Add(dataConsumerEventEntityController);
        }
    }
}
