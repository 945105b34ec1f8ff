using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Server.Common;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
	/// <summary>
	/// Stands in for the events factory the evaluator factory registers: the rule type it serves stands nowhere in the
	/// sources, so it applies to no data storage rule.
	/// </summary>
	internal class EventValueDataLoggingEvaluatorFactory : IDataStorageRuleEvaluatorFactory
	{
		public bool IsApplicable(DataStorageRule dataStorageRule)
		{
			return false;
		}

		public IEnumerable<DataLoggingEvaluatorBase> CreateEvaluators(IDataLoggingManager dataLoggingManager, DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, DataStorageRule dataStorageRule, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize)
		{
			throw new ArgumentException("Data storage rule is not applicable.", nameof(dataStorageRule));
		}
	}
}
