/*
 * Maps alarm-event logging rules to evaluators. Only rules that are AlarmEventLoggingRule are
 * accepted, and each accepted rule gets exactly one buffered, grouped alarm-event evaluator.
 */
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    class AlarmEventDataLoggingEvaluatorFactory : IDataStorageRuleEvaluatorFactory
    {
        public bool IsApplicable(DataStorageRule dataStorageRule) => dataStorageRule is AlarmEventLoggingRule;

        public IEnumerable<DataLoggingEvaluatorBase> CreateEvaluators(IDataLoggingManager dataLoggingManager, DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter,
            DataStorageRule dataStorageRule, bool logData, System.TimeSpan dataLoggingEvaluatorsBufferSize)
        {
            // Returns a one-element array. The cast succeeds only because callers check
            // IsApplicable first, as DataLoggingEvaluatorFactory does; a rule of another type
            // would throw InvalidCastException here.
            return new[] { new AlarmEventGroupedBufferedDataLoggerEvaluator(dataLoggingManager, controllerGetter, (AlarmEventLoggingRule)dataStorageRule, logData, dataLoggingEvaluatorsBufferSize) };
        }
    }
}
