/*
 * Base for logging rules. Evaluate takes each consumed batch, records its timestamp, optionally
 * refreshes the latest data, state and event items for entities already keyed in the Last*
 * dictionaries, then lets the subclass choose what to log via AddDataToLog, and finally remembers
 * the batch as PreviousReceivedItem. Toggling LogData switches every consumed entity controller on
 * or off, and RequestLogging raises PrePostLoggingRequested for pre- and post-logging. Each
 * instance gets a sequential Id from a static counter.
 */
namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    using Lantaria.Common.Configuration.DataStorage.DataLogging;
    using Lantaria.Common.Configuration.DataEntities;
    using Lantaria.Common.Configuration.Items.Data;
    using Lantaria.Common.Configuration.Items.States;
    using Lantaria.Common.Configuration.Items.Events;
    using Lantaria.Common.Configuration.Items;
    using Lantaria.Configuration.Utils.DataHandling;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal abstract class DataLoggingRule : IDataLoggingRule
    {
        public abstract Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers { get; }

        protected DateTime LastReceivedTimeStamp;

        /// <summary>
        /// Holds the batch from the previous Evaluate call while AddDataToLog runs, and is null
        /// before the first call.
        /// </summary>
        protected IConsumedData PreviousReceivedItem;

        private bool m_logData;

        public abstract string Name { get; }

        public int Id { get; }

        public bool LogData
        {
            get
            {
                return m_logData;
            }
            set
            {
                // Controllers are only touched when the value actually changes.
                if (m_logData != value)
                {
                    m_logData = value;

                    foreach (var controller in ConsumedEntityControllers.SelectMany(c => c.Value))
                    {
                        controller.IsUsed = m_logData;
                    }
                }
            }
        }

        protected EntityControllerGetter ControllerGetter { get; }

        /// <summary>
        /// Shared by all rules, so the first rule built gets Id 0, the next gets 1, and so on.
        /// </summary>
        private static int m_id;

        /// <summary>
        /// Evaluate only overwrites keys already present, so a subclass must add a key for each
        /// entity it wants tracked; entities without a key are ignored.
        /// </summary>
        protected Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> LastDataItems = new Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>();
        protected Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> LastStateItems = new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem>();
        protected Dictionary<ILantariaEventEntityIdentifier, ILantariaEventItem> LastEventItems = new Dictionary<ILantariaEventEntityIdentifier, ILantariaEventItem>();

        protected abstract bool PopulateLastReceivedItems { get; }

        public event EventHandler<PrePostLoggingRequestEventArgs> PrePostLoggingRequested;

        protected DataLoggingRule(EntityControllerGetter controllerGetter, bool logData)
        {
            if (controllerGetter == null)
            {
                throw new ArgumentNullException(nameof(controllerGetter));
            }

            ControllerGetter = controllerGetter;

            Id = m_id;
            m_id++;

            // m_logData starts false, so passing false leaves controllers untouched; passing true
            // reads the abstract ConsumedEntityControllers here, before the derived constructor
            // body has run.
            LogData = logData;
        }

        public void Evaluate(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
        {
            LastReceivedTimeStamp = consumedData.TimeStamp;

            if (PopulateLastReceivedItems)
            {
                foreach (var dataItem in consumedData.Data)
                {
                    if (LastDataItems.ContainsKey(dataItem.EntityIdentifier))
                    {
                        LastDataItems[dataItem.EntityIdentifier] = dataItem;
                    }
                }

                foreach (var stateItem in consumedData.States)
                {
                    if (LastStateItems.ContainsKey(stateItem.Item.EntityIdentifier))
                    {
                        LastStateItems[stateItem.Item.EntityIdentifier] = stateItem.Item;
                    }
                }

                foreach (var eventItem in consumedData.Events)
                {
                    if (LastEventItems.ContainsKey(eventItem.Item.EntityIdentifier))
                    {
                        LastEventItems[eventItem.Item.EntityIdentifier] = eventItem.Item;
                    }
                }
            }

            AddDataToLog(consumedData, dataToLog);

            // Set after AddDataToLog, so the subclass can still compare the new batch with the
            // previous one.
            PreviousReceivedItem = consumedData;
        }

        protected PrePostLoggingRequestEventArgs RequestLogging(TimeSpan loggingRate,
                                                 bool doPreLogging,
                                                 Guid preLoggingRequestIdentifier,
                                                 TimeSpan preLoggingDuration,
                                                 bool doPostLogging,
                                                 IEnumerable<IDataEntity> dataEntities = null)
        {
            var prePostLoggingRequestEventArgs = new PrePostLoggingRequestEventArgs(loggingRate,
                                                                                    doPreLogging,
                                                                                    preLoggingRequestIdentifier,
                                                                                    preLoggingDuration,
                                                                                    doPostLogging,
                                                                                    dataEntities);

            // The same instance the handlers received is returned, so the caller sees it after all
            // subscribers ran; with no subscribers it is still returned.
            PrePostLoggingRequested?.Invoke(this, prePostLoggingRequestEventArgs);

            return prePostLoggingRequestEventArgs;
        }

        protected abstract void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog);

        public virtual void Dispose()
        {
            // nothing to do
        }

        /// <summary>
        /// Resolves the controller for an entity; by default configured, raw and derived data are
        /// all requested.
        /// </summary>
        public delegate IDataConsumerEntityController EntityControllerGetter(ILantariaEntity entity, DataCreationFlag dataCreationFlag = DataCreationFlag.ConfiguredData | DataCreationFlag.RawData | DataCreationFlag.DerivedData);
    }
}
