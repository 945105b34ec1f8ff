/*
 * Maps conditional time-based logging rules to evaluators. Only rules that are
 * ConditionalTimeBasedLoggingRule are accepted, and each gets one
 * ConditionalTimeBasedDataLoggingEvaluator.
 */
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    class TimeBasedDataLoggingEvaluatorFactory : IDataStorageRuleEvaluatorFactory
    {
        public bool IsApplicable(DataStorageRule dataStorageRule) => dataStorageRule is ConditionalTimeBasedLoggingRule;

        public IEnumerable<DataLoggingEvaluatorBase> CreateEvaluators(IDataLoggingManager dataLoggingManager, DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, 
            DataStorageRule dataStorageRule, bool logData, System.TimeSpan dataLoggingEvaluatorsBufferSize)
        {
            // Returns a one-element array. The cast depends on IsApplicable having matched first;
            // any other rule type would throw InvalidCastException.
            return new[] { new ConditionalTimeBasedDataLoggingEvaluator(dataLoggingManager, controllerGetter, (ConditionalTimeBasedLoggingRule)dataStorageRule, logData, dataLoggingEvaluatorsBufferSize) };
        }
    }
}
