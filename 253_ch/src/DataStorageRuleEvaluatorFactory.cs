/*
 * Maps each data storage rule type to a function that builds the matching evaluator, and picks
 * that function by the rule's runtime type. The static constructor fills the table once with five
 * rule types. A rule of any other type is logged as a warning and reported through a false result
 * rather than an exception.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

// ReSharper disable once CheckNamespace
internal static class DataStorageRuleEvaluatorFactory
{
    /// <summary>
    /// Keyed by exact runtime type, so a rule whose type derives from a registered type finds no
    /// entry.
    /// </summary>
    private static readonly Dictionary<Type, Func<DataLoggingEvaluatorBase.EntityControllerGetter, DataStorageRule, bool, DataStorageRuleEvaluator>> _creationHandlers;
    private static readonly global::ch.AlraBex.Lantaria.Logger _logger;

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so each rule type can be registered only once here.
    /// </summary>
    static DataStorageRuleEvaluatorFactory()
    {
        _creationHandlers = new Dictionary<Type, Func<DataLoggingEvaluatorBase.EntityControllerGetter, DataStorageRule, bool, DataStorageRuleEvaluator>>();
        _logger = global::ch.AlraBex.Lantaria.LoggerProvider.GetLogger(StringTable.GetString(21694));
        // Each builder casts the base rule to its concrete type with as. Because the lookup
        // matches the exact type, the cast yields the rule rather than null.
        _creationHandlers.Add(typeof (ConditionalTimeBasedLoggingRule), (controllerGetter, rule, logData) => new ConditionalTimeBasedLoggingRuleEvaluator(controllerGetter, rule as ConditionalTimeBasedLoggingRule, logData));
        _creationHandlers.Add(typeof (ConditionalSingleValueBasedLoggingRule), (controllerGetter, rule, logData) => new ConditionalSingleValueBasedLoggingRuleEvaluator(controllerGetter, rule as ConditionalSingleValueBasedLoggingRule, logData));
        _creationHandlers.Add(typeof (ConditionalValueBasedLoggingRule), (controllerGetter, rule, logData) => new ConditionalValueBasedLoggingRuleEvaluator(controllerGetter, rule as ConditionalValueBasedLoggingRule, logData));
        _creationHandlers.Add(typeof (AlarmEventLoggingRule), (controllerGetter, rule, logData) => new AlarmEventLoggingRuleEvaluator(controllerGetter, rule as AlarmEventLoggingRule, logData));
        _creationHandlers.Add(typeof(LogAllGatewayDataLoggingRule), (controllerGetter, rule, logData) => new LogAllGatewayDataLoggingRuleEvaluator(controllerGetter, rule as LogAllGatewayDataLoggingRule, logData));
    }

    /// <summary>
    /// dataStorageRule must not be null, because GetType is called on it before any check. On
    /// success the out value is a newly built evaluator that receives the given getter and logData
    /// flag. On failure the out value is null.
    /// </summary>
    public static bool TryCreateEvaluator(DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, DataStorageRule dataStorageRule, bool logData, out DataStorageRuleEvaluator dataStorageRuleEvaluator)
    {
        Func<DataLoggingEvaluatorBase.EntityControllerGetter, DataStorageRule, bool, DataStorageRuleEvaluator> dataStorageRuleEvaluatorCreator;

        if (_creationHandlers.TryGetValue(dataStorageRule.GetType(), out dataStorageRuleEvaluatorCreator) == false)
        {
            _logger.Warning(StringTable.GetString(21734), dataStorageRule.GetType().FullName);
            dataStorageRuleEvaluator = null;
            return false;
        }

        dataStorageRuleEvaluator = dataStorageRuleEvaluatorCreator.Invoke(controllerGetter, dataStorageRule, logData);
        return true;
    }
}
