/*
 * Shared base for data-logging evaluators, with Evaluate as the central step for each consumed
 * batch. Evaluate stores the batch timestamp and, if the subclass asks, refreshes the last-seen
 * data, state and event items. It then lets the subclass pick what to log, and finally buffers
 * data items that were not picked. Subclasses supply their consumed controllers, the two
 * population switches and the AddDataToLog policy. Changing LogData pushes the new flag to every
 * consumed controller, and RequestLogging raises PreLoggingRequested with a pre-logging window.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Server.Core.DataLogging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    internal abstract partial class DataLoggingEvaluatorBase : IDataLoggingEvaluator, IDisposable
    {
        public delegate IDataConsumerEntityController EntityControllerGetter(ILantariaEntity entity, DataCreationFlag dataCreationFlag = DataCreationFlag.Flat);

        /// <summary>
        /// Shared by all evaluator instances. Each constructor takes the current value as its
        /// PreLoggerIdentifier and then increments it, so the first evaluator gets 0 and the next
        /// gets 1.
        /// </summary>
        static protected int UniqueId = 0;

        private bool _logData;

        protected EntityControllerGetter ControllerGetter { get; }

        /// <summary>
        /// Evaluate only replaces values for identifiers that are already keys in these
        /// dictionaries. A subclass must add a key beforehand for an item to be tracked.
        /// </summary>
        protected Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> LastDataItems = new Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>();
        protected Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> LastStateItems = new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem>();
        protected Dictionary<ILantariaEventEntityIdentifier, ILantariaEventItem> LastEventItems = new Dictionary<ILantariaEventEntityIdentifier, ILantariaEventItem>();

        protected DateTime LastReceivedTimeStamp = DateTime.MinValue;

        protected readonly DataBuffer DataBuffer;

        /// <summary>
        /// The buffer window defaults to a zero TimeSpan. A null getter throws before any
        /// identifier is taken or LogData is set.
        /// </summary>
        protected DataLoggingEvaluatorBase(EntityControllerGetter controllerGetter, bool logData, TimeSpan dataBufferTime = new TimeSpan())
        {
            DataBuffer = new DataBuffer(dataBufferTime);

            ControllerGetter = controllerGetter ?? throw new ArgumentNullException(nameof(controllerGetter));

            PreLoggerIdentifier = UniqueId++;
            // Runs through the setter. When logData is true, this walks ConsumedEntityControllers
            // before the subclass constructor body has run, so controllers the subclass adds later
            // are not reached. EventDataLoggingEvaluator therefore sets IsUsed itself when it adds
            // each controller.
            LogData = logData;
        }

        public abstract Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers { get; }

        public abstract string Name { get; }

        public bool LogData
        {
            get => _logData;
            set
            {
                if (_logData != value)
                {
                    _logData = value;

                    // Propagate to the controllers only when there's a change
                    foreach (var controller in ConsumedEntityControllers.SelectMany(c => c.Value))
                        controller.IsUsed = _logData;
                }
            }
        }

        protected abstract bool PopulateLastReceivedItems { get; }

        protected abstract bool PopulateDataBuffer { get; }

        public void Evaluate(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
        {
            // Recorded for every batch, even when the subclass disables both population switches.
            LastReceivedTimeStamp = consumedData.TimeStamp;

            if (PopulateLastReceivedItems)
            {
                // Only known identifiers are updated; identifiers not yet in the dictionary are
                // ignored rather than added. The same rule applies to states and events below.
                foreach (var dataItem in consumedData.Data)
                {
                    if (LastDataItems.ContainsKey(dataItem.EntityIdentifier))
                        LastDataItems[dataItem.EntityIdentifier] = dataItem;
                }

                foreach (var stateItem in consumedData.States)
                {
                    if (LastStateItems.ContainsKey(stateItem.Item.EntityIdentifier))
                        LastStateItems[stateItem.Item.EntityIdentifier] = stateItem.Item;
                }

                foreach (var eventItem in consumedData.Events)
                {
                    if (LastEventItems.ContainsKey(eventItem.Item.EntityIdentifier))
                        LastEventItems[eventItem.Item.EntityIdentifier] = eventItem.Item;
                }
            }

            // Runs after the refresh, so the subclass sees this batch's values in the last-item
            // dictionaries.
            AddDataToLog(consumedData, dataToLog);

            if (PopulateDataBuffer)
            {
                foreach (var dataItem in consumedData.Data)
                {
                    // Items the subclass already placed in DataItemsToLog are skipped, so the
                    // buffer holds only data that was not logged. For example, if a batch has
                    // items A and B and A was logged, only B is buffered.
                    if (!dataToLog.DataItemsToLog.Contains(dataItem))
                        DataBuffer.AddData(dataItem);
                }
            }
        }

        protected abstract void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog);

        public event EventHandler<PreLoggingRequestEventArgs> PreLoggingRequested;

        public int PreLoggerIdentifier { get; }

        public virtual void Dispose()
        {
        }

        protected void RequestLogging(TimeSpan loggingRate, DateTime to, Guid preLoggingRequestIdentifier, TimeSpan preLoggingDuration, IEnumerable<IDataEntity> dataEntities)
        {
            var args = new PreLoggingRequestEventArgs(loggingRate, to, preLoggingRequestIdentifier, preLoggingDuration, dataEntities);

            // Raising the event does nothing when no handler is attached.
            PreLoggingRequested?.Invoke(this, args);
        }
    }
}
