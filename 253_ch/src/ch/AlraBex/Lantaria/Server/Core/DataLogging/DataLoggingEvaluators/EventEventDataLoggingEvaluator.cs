using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.EventsStorage;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging.DataLoggingEvaluators;

/// <summary>
/// Logs every event of a LogAllEventRule by handing the rule group's entities to the state
/// evaluator and keeping the rule available through EventsStorageRule.
/// </summary>
internal class EventEventDataLoggingEvaluator : StateDataLoggingEvaluator, IEventDataLoggingEvaluator, IDataLoggingEvaluator, IDisposable
{
    public EventsStorageRule EventsStorageRule { get; }

    /// <summary>
    /// The rule is dereferenced in the base call, so a null rule throws NullReferenceException
    /// before the constructor body runs.
    /// </summary>
    public EventEventDataLoggingEvaluator(EntityControllerGetter controllerGetter, LogAllEventRule eventsStorageRule, bool logData)
        : base(controllerGetter, eventsStorageRule.Group.Entities, logData)
    {
        EventsStorageRule = eventsStorageRule;
    }
}
