/*
 * Builds an evaluator for an events storage rule by looking up the rule's exact runtime type in a
 * table. The static constructor fills that table once and registers two rule types. An
 * unregistered type produces a logged warning, a null evaluator and a false result.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

internal class EventsStorageRuleEvaluatorFactory
{
    /// <summary>
    /// Keys are exact types, so a subclass of a registered rule type is not matched.
    /// </summary>
    private static readonly Dictionary<Type, Func<DataLoggingEvaluatorBase.EntityControllerGetter, EventsStorageRule, bool, EventsStorageRuleEvaluator>> m_creationHandlers;
    private static readonly global::ch.AlraBex.Lantaria.Logger _logger;

    static EventsStorageRuleEvaluatorFactory()
    {
        m_creationHandlers = new Dictionary<Type, Func<DataLoggingEvaluatorBase.EntityControllerGetter, EventsStorageRule, bool, EventsStorageRuleEvaluator>>();
        _logger = global::ch.AlraBex.Lantaria.LoggerProvider.GetLogger(StringTable.GetString(21560));
        m_creationHandlers.Add(typeof(ConditionalEventsLoggingRule), (controllerGetter, rule, logData) => new ConditionalEventsLoggingRuleEvaluator(controllerGetter, rule as ConditionalEventsLoggingRule, logData));
        m_creationHandlers.Add(typeof(LogAllGatewayEventsLoggingRule), (controllerGetter, rule, logData) => new LogAllGatewayEventsLoggingRuleEvaluator(controllerGetter, rule as LogAllGatewayEventsLoggingRule, logData));
    }

    /// <summary>
    /// eventsStorageRule must not be null, because GetType is called on it first. Each successful
    /// call returns a newly created evaluator built with the given getter and logData flag.
    /// </summary>
    public static bool TryCreateEvaluator(DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, EventsStorageRule eventsStorageRule, bool logData, out EventsStorageRuleEvaluator eventsStorageRuleEvaluator)
    {
        Func<DataLoggingEvaluatorBase.EntityControllerGetter, EventsStorageRule, bool, EventsStorageRuleEvaluator> eventsStorageRuleEvaluatorCreator;

        if (m_creationHandlers.TryGetValue(eventsStorageRule.GetType(), out eventsStorageRuleEvaluatorCreator) == false)
        {
            _logger.Warning(StringTable.GetString(21602), eventsStorageRule.GetType().FullName);
            eventsStorageRuleEvaluator = null;
            return false;
        }

        eventsStorageRuleEvaluator = eventsStorageRuleEvaluatorCreator.Invoke(controllerGetter, eventsStorageRule, logData);
        return true;
    }
}
