/*
 * Evaluator that logs every state item of each consumed batch without any condition. At
 * construction it gets a flat controller for every active state entity across all given
 * configurations. Each controller is marked used according to LogData and grouped by entity
 * identifier. Both population switches are never assigned and stay false, so Evaluate neither
 * refreshes last-received items nor fills the data buffer. Dispose disposes all controllers and
 * empties the map.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    class EventDataLoggingEvaluator : DataLoggingEvaluatorBase
    {
        /// <summary>
        /// Holds a list per identifier, because the same identifier can occur in several active
        /// configurations; each occurrence adds its own controller.
        /// </summary>
        private readonly Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> _dataConsumerEntityControllers = new Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>>();

        protected override bool PopulateLastReceivedItems { get; }

        protected override bool PopulateDataBuffer { get; }

        public EventDataLoggingEvaluator(EntityControllerGetter controllerGetter, IEnumerable<LantariaConfiguration> activeConfigurations, bool logData) : base(controllerGetter, logData, new TimeSpan())
        {
            if (activeConfigurations == null)
            {
                throw new ArgumentNullException("event logger active configurations");
            }

            // Runs after the base constructor, so the LogData value set there is read for each new
            // controller.
            InitializeControllers(activeConfigurations);
        }

        public override Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers =>
            _dataConsumerEntityControllers;

        public override string Name { get; } = "Event Data Logging Evaluator";

        public override void Dispose()
        {
            base.Dispose();

            foreach (var controller in _dataConsumerEntityControllers.SelectMany(c => c.Value))
                controller.Dispose();

            // Clearing after disposal means a later LogData change finds no controllers to update.
            _dataConsumerEntityControllers.Clear();
        }

        protected override void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
        {
            // Copies all states unfiltered. Data and event items in the batch are never added to
            // the log by this evaluator.
            dataToLog.StateItemsToLog.AddRange(consumedData.States);
        }

        private void InitializeControllers(IEnumerable<LantariaConfiguration> activeConfigurations)
        {
            var stateEntities = activeConfigurations.SelectMany(c => c.GetStateEntities()).Where(s => s.IsEntityActive);

            foreach (var stateEntity in stateEntities)
            {
                // The cast assumes the getter returns a state controller for a state entity; any
                // other controller type throws InvalidCastException.
                var controller = (IDataConsumerStateEntityController)ControllerGetter(stateEntity, DataCreationFlag.Flat);

                // Set here because the base constructor's LogData propagation ran before this
                // controller was registered.
                controller.IsUsed = LogData;

                if (!_dataConsumerEntityControllers.TryGetValue(stateEntity.Identifier, out var dataConsumerEntityControllers))
                {
                    dataConsumerEntityControllers = new List<IDataConsumerEntityController>();

                    _dataConsumerEntityControllers.Add(stateEntity.Identifier, dataConsumerEntityControllers);
                }

                dataConsumerEntityControllers.Add(controller);
            }
        }
    }
}
