using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
	internal interface IDataStorageRuleEvaluatorFactory
	{
		bool IsApplicable(DataStorageRule dataStorageRule);

		IEnumerable<DataLoggingEvaluatorBase> CreateEvaluators(IDataLoggingManager dataLoggingManager, DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, DataStorageRule dataStorageRule, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize);
	}
}
