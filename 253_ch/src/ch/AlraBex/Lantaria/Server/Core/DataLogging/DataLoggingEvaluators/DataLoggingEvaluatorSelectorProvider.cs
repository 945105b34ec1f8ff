/*
 * Maps each storage rule type to a factory that builds its event logging evaluator, and
 * TryCreateEvaluator looks up the rule's exact runtime type to pick the factory. An unknown type
 * is logged as a warning and reported by returning false with a null evaluator.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.EventsStorage;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging.DataLoggingEvaluators;

internal class DataLoggingEvaluatorSelectorProvider
{
    /// <summary>
    /// Keyed by exact runtime type, so a subclass of a registered rule type finds no handler unless
    /// it is registered itself.
    /// </summary>
    private static readonly Dictionary<Type, Func<DataLoggingEvaluatorBase.EntityControllerGetter, EventsStorageRule, bool, IEventDataLoggingEvaluator>> m_creationHandlers = [];

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataLoggingEvaluatorSelectorProvider));

    static DataLoggingEvaluatorSelectorProvider()
    {
        // The cast cannot yield null here, because this factory is only reached when the rule's
        // runtime type is exactly LogAllEventRule.
        m_creationHandlers.Add(typeof(LogAllEventRule), (controllerGetter, rule, logData) => new EventEventDataLoggingEvaluator(controllerGetter, rule as LogAllEventRule, logData));
    }

    public static bool TryCreateEvaluator(DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, EventsStorageRule eventsStorageRule, bool logData, out IEventDataLoggingEvaluator? eventsStorageRuleEvaluator)
    {
        if (!m_creationHandlers.TryGetValue(eventsStorageRule.GetType(), out var value))
        {
            _logger.Warning("DataLoggingEvaluatorSelectorProvider: Could not find a valid handler for the type : {0}", eventsStorageRule.GetType().FullName);
            eventsStorageRuleEvaluator = null;
            return false;
        }

        eventsStorageRuleEvaluator = value(controllerGetter, eventsStorageRule, logData);
        return true;
    }
}
