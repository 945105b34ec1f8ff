/*
 * Decides which events from consumed data are logged for a conditional events rule. The
 * constructor asks the controller getter for an event controller for each group entity, and for a
 * data or state controller for each entity the condition reads. It groups these by entity
 * identifier and seeds empty last-item slots for the condition inputs. When data arrives,
 * AddDataToLog adds the events whose type and level match the rule, but only if the condition is
 * disabled or evaluates as Matching against the latest data and state items. Dispose releases the
 * base first, then every collected controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Interfaces.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Misc.TimeUtils;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Configuration.Utils.Storage.Common.DataLogging;
using ch.AlraBex.Lantaria.Configuration.Utils.Storage.Common.DataLogging.DisplayValueHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Storage.Common.DataLogging.ItemProcessing;
using ch.AlraBex.Lantaria.Server.Common.Misc.DataLogging;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    //--------------------------------------------------------------------------
    // CONDITIONAL EVENTS HANDLING CONTROLLER
    //--------------------------------------------------------------------------

    /// <summary>
    /// Implements the data handling for a conditional events rule.
    /// </summary>
    /// <seealso cref="DataLoggingRuleItemController"/>
    internal class ConditionalEventsLoggingItemController: DataLoggingRuleItemController, IEventLoggingItemController
    {
        /// <summary>
        /// One entity can be both a group member and a condition input, so each identifier maps to
        /// a list that may hold an event controller and a data or state controller together.
        /// </summary>
        private readonly Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> m_dataConsumerEntityControllers = new Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>>();

        /// <summary>
        /// Becomes true only when the condition uses at least one data or state entity. Otherwise
        /// PopulateLastReceivedItems tells the base that no last-item tables need filling.
        /// </summary>
        private bool m_populateLastReceivedItems = false;

        public ConditionalEventsLoggingRule EventsStorageRule { get; }

        /// <summary>
        /// Explicit interface implementation that hands out the same rule instance, typed as the
        /// more general EventsStorageRule.
        /// </summary>
        EventsStorageRule IEventLoggingItemController.EventsStorageRule { get { return EventsStorageRule; } }

        public override Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers
        {
            get { return m_dataConsumerEntityControllers; }
        }

        public override string Name
        {
            // With LogData true the name is "Conditional Events logging rule.", and with false it
            // is "Conditional Events reading rule.".
            get { return $"Conditional Events {(LogData ? "logging" : "reading")} rule."; }
        }

        protected override bool PopulateLastReceivedItems { get { return m_populateLastReceivedItems; } }

        public ConditionalEventsLoggingItemController(ControllerGetterDelegate controllerGetter, ConditionalEventsLoggingRule eventsStorageRule, bool logData) : base(controllerGetter, logData)
        {
            // Checked before InitializeControllers, which reads the group and the used entities
            // from the rule.
            if (eventsStorageRule == null)
            {
                throw new ArgumentNullException(nameof(eventsStorageRule));
            }

            EventsStorageRule = eventsStorageRule;
            
            // Runs last in the constructor because it needs EventsStorageRule set and adds to the
            // base's LastDataItems and LastStateItems.
            InitializeControllers();
        }

        public override void Dispose()
        {
            base.Dispose();

            // Flattens every per-entity list, so an entity with both an event and a data
            // controller has both disposed.
            foreach (var controller in from kv in m_dataConsumerEntityControllers
                from c in kv.Value
                select c)
            {
                controller.Dispose();
            }

            // Leaves ConsumedEntityControllers empty once its controllers are disposed.
            m_dataConsumerEntityControllers.Clear();
        }

        protected override void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
        {
            // && binds tighter than ||. A disabled condition logs every matching event, and an
            // enabled but null Condition logs nothing. Otherwise the evaluation over the latest
            // data and state items must return Matching.
            if (EventsStorageRule.ConditionEnabled == false ||
                EventsStorageRule.Condition != null &&
                EventsStorageRule.Condition.Evaluate(LastDataItems, LastStateItems) == LantariaConditionEvaluationResult.Matching)
            {
                // Filters within the batch: events of other types or levels are dropped even when
                // the condition holds.
                dataToLog.AddItems(consumedData.Events.Where(e => IsMatching(e.Item)));
            }
        }

        private void InitializeControllers()
        {
            //Create LoggedEvents controller for each entity in the group associated with the rule
            foreach (var entity in EventsStorageRule.Group.Entities)
            {
                // The result is cast to the event consumer interface, so the getter must return
                // that kind for group entities or an InvalidCastException follows.
                var eventController = (IDataConsumerEventEntityController) ControllerGetter(entity, DataCreationFlag.CreateAlways | DataCreationFlag.CreateOnConfigChange | DataCreationFlag.CreateOnRequest);
                // A reading rule (LogData false) still creates the controller but leaves it marked
                // unused.
                eventController.IsUsed = LogData;

                // Reusing an existing list lets the same identifier collect several controllers
                // instead of failing on Dictionary.Add.
                if (m_dataConsumerEntityControllers.TryGetValue(entity.Identifier, out var dataConsumerEntityControllerList) == false)
                {
                    dataConsumerEntityControllerList = new List<IDataConsumerEntityController>();
                    m_dataConsumerEntityControllers.Add(entity.Identifier, dataConsumerEntityControllerList);
                }

                dataConsumerEntityControllerList.Add(eventController);
            }

            //Create Data-controller for each entity used by the condition
            foreach (var entity in EventsStorageRule.UsedDataEntities)
            {
                var dataEntityController = (IDataConsumerDataEntityController) ControllerGetter(entity, DataCreationFlag.CreateAlways | DataCreationFlag.CreateOnConfigChange | DataCreationFlag.CreateOnRequest);
                dataEntityController.IsUsed = LogData;
                // Null placeholder that holds the entity's latest data item for the condition once
                // one is received.
                LastDataItems.Add(entity.Identifier, null);

                // The identifier is cast to ILantariaEntityIdentifier to match the dictionary's
                // key type.
                if (m_dataConsumerEntityControllers.TryGetValue((ILantariaEntityIdentifier) entity.Identifier, out var dataConsumerEntityControllerList) == false)
                {
                    dataConsumerEntityControllerList = new List<IDataConsumerEntityController>();
                    m_dataConsumerEntityControllers.Add((ILantariaEntityIdentifier) entity.Identifier, dataConsumerEntityControllerList);
                }
                dataConsumerEntityControllerList.Add(dataEntityController);

                // Any data entity in the condition requires the base to track last received items.
                m_populateLastReceivedItems = true;
            }

            //Create State-controller for each entity used by the condition
            foreach (var entity in EventsStorageRule.UsedStateEntities)
            {
                var stateEntityController = (IDataConsumerStateEntityController) ControllerGetter(entity, DataCreationFlag.CreateAlways | DataCreationFlag.CreateOnConfigChange | DataCreationFlag.CreateOnRequest);
                stateEntityController.IsUsed = LogData;
                // Null placeholder that holds the entity's latest state item for the condition.
                LastStateItems.Add(entity.Identifier, null);

                if (m_dataConsumerEntityControllers.TryGetValue((ILantariaEntityIdentifier) entity.Identifier, out var dataConsumerEntityControllerList) == false)
                {
                    dataConsumerEntityControllerList = new List<IDataConsumerEntityController>();
                    m_dataConsumerEntityControllers.Add((ILantariaEntityIdentifier) entity.Identifier, dataConsumerEntityControllerList);
                }
                dataConsumerEntityControllerList.Add(stateEntityController);

                // Same reason as for data entities: the condition needs the latest states.
                m_populateLastReceivedItems = true;
            }
        }

        private bool IsMatching(ILantariaEventItem eventItem)
        {
            switch (eventItem.Type)
            {
                case LantariaEventType.System:
                    return IsSystemEventLevelMatching((ILantariaSystemGeneratedEventItem) eventItem);

                case LantariaEventType.Alarm:
                    return IsAlarmEventLevelMatching((ILantariaAlarmEventItem) eventItem);

                case LantariaEventType.NotClassified:
                    // Unclassified events are never logged.
                    return false;

                default:
                    // Any other event type throws, which aborts AddDataToLog for the whole batch.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private bool IsAlarmEventLevelMatching(ILantariaAlarmEventItem alarmEventItem)
        {
            // Matches when either end of the alarm's severity transition equals a configured
            // level. For example, with levels {High}, an alarm going from Low to High matches.
            return EventsStorageRule.SeverityLevels.Any(l => l.Equals(alarmEventItem.SeverityFrom, true) || l.Equals(alarmEventItem.SeverityTo, true));
        }

        private bool IsSystemEventLevelMatching(ILantariaSystemGeneratedEventItem systemEventItem)
        {
            // An empty EventLevels list means no system event is logged.
            return EventsStorageRule.EventLevels.Contains(systemEventItem.Level);
        }
    }
}
