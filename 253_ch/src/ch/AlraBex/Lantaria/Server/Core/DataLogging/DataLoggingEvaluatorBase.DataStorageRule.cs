using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
	internal abstract partial class DataLoggingEvaluatorBase
	{
		DataStorageRule IDataLoggingEvaluator.DataStorageRule => null;
	}
}
