/*
 * Maps conditional single-value logging rules to evaluators. Only rules that are
 * ConditionalSingleValueBasedLoggingRule are accepted, and each gets one
 * ConditionalSingleValueBasedDataLoggingEvaluator.
 */
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    class SingleValueDataLoggingEvaluationFactory : IDataStorageRuleEvaluatorFactory
    {
        public bool IsApplicable(DataStorageRule dataStorageRule) => dataStorageRule is ConditionalSingleValueBasedLoggingRule;

        public IEnumerable<DataLoggingEvaluatorBase> CreateEvaluators(IDataLoggingManager dataLoggingManager, DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter,
            DataStorageRule dataStorageRule, bool logData, System.TimeSpan dataLoggingEvaluatorsBufferSize)
        {
            // Returns a one-element array. The cast relies on IsApplicable having been checked
            // first; any other rule type would throw InvalidCastException.
            return new[] { new ConditionalSingleValueBasedDataLoggingEvaluator(dataLoggingManager, controllerGetter, (ConditionalSingleValueBasedLoggingRule)dataStorageRule, logData, dataLoggingEvaluatorsBufferSize) };
        }
    }
}
