using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
	internal interface IDataLoggingEvaluator : IDisposable
	{
		string Name { get; }

		bool LogData { get; set; }

		DataStorageRule DataStorageRule { get; }

		int PreLoggerIdentifier { get; }

		Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers { get; }

		event EventHandler<PreLoggingRequestEventArgs> PreLoggingRequested;

		void Evaluate(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog);
	}
}
