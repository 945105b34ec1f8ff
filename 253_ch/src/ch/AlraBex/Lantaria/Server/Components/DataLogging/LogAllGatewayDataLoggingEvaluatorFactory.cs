/*
 * Matches storage rules of the log-all-gateway kind and turns each match into exactly one gateway
 * data logger, so callers are expected to check IsApplicable before calling CreateEvaluators.
 */
using ch.AlraBex.Lantaria.Server.Core.DataLogging.DataLoggingEvaluators;
using ch.AlraBex.Lantaria.Server.Core.DataLogging;
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Components.DataLogging;

internal class LogAllGatewayDataLoggingEvaluatorFactory : IDataStorageRuleEvaluatorFactory
{
    public bool IsApplicable(DataStorageRule dataStorageRule)
    {
        return dataStorageRule is LogAllGatewayDataLoggingRule;
    }

    public IEnumerable<DataLoggingEvaluatorBase> CreateEvaluators(IDataLoggingManager dataLoggingManager, DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, DataStorageRule dataStorageRule, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize)
    {
        // The direct cast throws InvalidCastException for any other rule type, which is why
        // IsApplicable must return true first.
        LogAllGatewayDataLoggingRule logAllGatewayDataLoggingRule = (LogAllGatewayDataLoggingRule)dataStorageRule;
        return new GatewayDataLogger[1]
        {
            new GatewayDataLogger(dataLoggingManager, controllerGetter, logAllGatewayDataLoggingRule, logData, dataLoggingEvaluatorsBufferSize)
        };
    }
}
