/*
 * Logging rule for events that passes all entities of the configured storage rule's group to
 * DataLoggingRuleForEventItems and keeps that configuration available through EventsStorageRule.
 */
namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    using Lantaria.Common.Configuration.DataStorage.DataLogging;
    using Lantaria.Common.Configuration.Items.Data;
    using Lantaria.Common.Configuration.Items.Events;
    using Lantaria.Common.Configuration.Items.States;
    using Lantaria.Configuration.Utils.DataHandling;

    internal class LogAllGatewayEventsLoggingRule : DataLoggingRuleForEventItems
    {
        public EventsStorageRule EventsStorageRule { get; }

        public LogAllGatewayEventsLoggingRule(EntityControllerGetter controllerGetter, Lantaria.Common.Configuration.DataStorage.DataLogging.LogAllGatewayEventsLoggingRule eventsStorageRule, bool logData)
            : base(controllerGetter, eventsStorageRule.Group.Entities, logData)
        {
            EventsStorageRule = eventsStorageRule;
        }
    }
}
