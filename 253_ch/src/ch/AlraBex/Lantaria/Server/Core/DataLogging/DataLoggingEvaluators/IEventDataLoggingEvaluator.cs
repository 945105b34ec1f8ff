using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging.DataLoggingEvaluators
{
	internal interface IEventDataLoggingEvaluator : IDataLoggingEvaluator
	{
		EventsStorageRule EventsStorageRule { get; }
	}
}
