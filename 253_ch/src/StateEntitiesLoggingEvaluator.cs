/*
 * Logging evaluator for the state entities of the active configurations. At construction it
 * collects every active state entity across all given configurations, requests one state
 * controller for each, and groups the controllers by entity identifier. Consumed data contributes
 * only its states to the evaluation result. Dispose runs the base cleanup, disposes each
 * controller and clears the grouping.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Constraint;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Server.Core.DataLogging;

internal partial class StateEntitiesLoggingEvaluator : DataLoggingEvaluatorBase
{
    /// <summary>
    /// Evaluated once, when the instance is created, not on each read.
    /// </summary>
    public override string Name { get; } = StringTable.GetString(21886);

    public override Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers
    {
        get
        {
            return _dataConsumerEntityControllers;
        }
    }

    protected override bool PopulateLastReceivedItems { get; }

    /// <summary>
    /// Filled only by InitializeControllers. Entities from different configurations that share an
    /// identifier land in the same list.
    /// </summary>
    private readonly Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> _dataConsumerEntityControllers = new Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>>();

    public StateEntitiesLoggingEvaluator(EntityControllerGetter controllerGetter, [IsNotNull] IEnumerable<LantariaConfiguration> activeConfigurations, bool logData)
        : base(controllerGetter, logData)
    {
        if (activeConfigurations == null)
        {
            throw new ArgumentNullException(StringTable.GetString(22158));
        }

        InitializeControllers(activeConfigurations);
    }

    public override void Dispose()
    {
        base.Dispose();
        foreach(IDataConsumerEntityController dataConsumerEntityController in _dataConsumerEntityControllers.SelectMany((KeyValuePair<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> c) => c.Value))
        {
            dataConsumerEntityController.Dispose();
        }
        // Emptied after disposal, so a later Dispose does not dispose the same controllers again.
        _dataConsumerEntityControllers.Clear();
    }

    protected override void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
    {
        dataToLog.AddItems(
            consumedData.States);
    }

    private void InitializeControllers(IEnumerable<LantariaConfiguration> activeConfigurations)
    {
        // For example, two configurations holding 3 and 2 state entities, one of them inactive,
        // give 4 controllers. Inactive entities get no controller at all.
        foreach(ILantariaStateEntity stateEntity in activeConfigurations.SelectMany((LantariaConfiguration c) => c.GetStateEntities()).Where((ILantariaStateEntity s) => s.IsEntityActive))
        {
            // Throws InvalidCastException if the getter returns a controller that is not a state
            // controller.
            IDataConsumerStateEntityController dataConsumerStateEntityController = (IDataConsumerStateEntityController)ControllerGetter.Invoke(stateEntity, DataCreationFlag.Request | DataCreationFlag.Preview | DataCreationFlag.Log);
            // logData only sets IsUsed; the controller is created either way.
            dataConsumerStateEntityController.IsUsed = LogData;
            if (!_dataConsumerEntityControllers.TryGetValue(stateEntity.Identifier, out var value))
            {
                value = new List<IDataConsumerEntityController>();
                _dataConsumerEntityControllers.Add(stateEntity.Identifier, value);
            }
            value.Add(dataConsumerStateEntityController);
        }
    }
}
