/*
 * Chooses how a data storage rule becomes evaluators. It asks each registered factory in turn and
 * delegates creation to the first one that accepts the rule.
 */
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    static class DataLoggingEvaluatorFactory
    {
        private static readonly List<IDataStorageRuleEvaluatorFactory> _factories;

        private static readonly Logger _logger;

        static DataLoggingEvaluatorFactory()
        {
            _factories = new List<IDataStorageRuleEvaluatorFactory>();
            _logger = LoggerProvider.GetLogger("DataLoggingEvaluatorFactory");

            // Order matters, because the first factory whose IsApplicable returns true wins. A
            // rule accepted by several factories goes to the earliest one in this list.
            _factories.Add(new AlarmEventDataLoggingEvaluatorFactory());
            _factories.Add(new SingleValueDataLoggingEvaluationFactory());
            _factories.Add(new TimeBasedDataLoggingEvaluatorFactory());
            _factories.Add(new StreamingDataLoggingEvaluatorFactory());
            _factories.Add(new EventValueDataLoggingEvaluatorFactory());
            _factories.Add(new EventDataLoggingEvaluatorFactory());
            _factories.Add(new Components.DataLogging.LogAllGatewayDataLoggingEvaluatorFactory());
        }

        public static bool TryCreateEvaluators(IDataLoggingManager dataLoggingManager, DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, 
            DataStorageRule dataStorageRule, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize, out IEnumerable<DataLoggingEvaluatorBase> dataStorageRuleEvaluator)
        {
            // The factories are scanned in registration order, and the scan stops at the first
            // match.
            var factory = _factories.FirstOrDefault(f => f.IsApplicable(dataStorageRule));
            if (factory == null)
            {
                // An unmatched rule does not throw. The method logs a warning naming the rule's
                // full type name, sets the out value to null and returns false, so callers must
                // check the result before using the evaluators.
                _logger.Warning("No factory implementation found for data storage rule {0}!", dataStorageRule.GetType().FullName);
                dataStorageRuleEvaluator = null;
                return false;
            }
            else
            {
                dataStorageRuleEvaluator = factory.CreateEvaluators(dataLoggingManager, controllerGetter, dataStorageRule, logData, dataLoggingEvaluatorsBufferSize);
                return true;
            }
        }
    }
}
