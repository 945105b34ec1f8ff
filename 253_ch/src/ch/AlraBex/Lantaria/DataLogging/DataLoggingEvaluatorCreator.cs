/*
 * Turns a generic data-logging rule into concrete logging evaluators. CreateEvaluators reads the
 * trigger mode. Continuous mode builds time-, speed- and step-based evaluators from one settings
 * block with no condition. Machine-state mode builds that same set once per configured machine
 * state, each guarded by an AND condition over matching active states, and then appends
 * alarm-event evaluators. Each evaluator gets a fresh DataStorageGroup filled with the rule's
 * entities and its own rule object, plus the shared manager, channel getter, logData flag and
 * buffer size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.StatesDefinitionProvider;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.DataLogging
{
    /// <summary>
    /// Holds no fields and keeps no state between calls; every helper is static and builds new
    /// groups and rules on each call.
    /// </summary>
    internal class DataLoggingEvaluatorCreator : IDataLoggingEvaluatorCreator
    {
        /// <summary>
        /// Returns true only for GenericDataLoggingRule or a subtype. The unchecked cast in
        /// CreateEvaluators relies on this check.
        /// </summary>
        public bool IsApplicable(DataStorageRule dataStorageRule)
        {
            return dataStorageRule is GenericDataLoggingRule;
        }

        public IEnumerable<IDataLoggingEvaluator> CreateEvaluators(IDataLoggingManager dataLoggingManager, 
            EvaluatorController.ActiveChannelsGetter controllerGetter, DataStorageRule dataStorageRule, bool logData,
            TimeSpan dataLoggingEvaluatorsBufferSize)
        {
            // The cast throws InvalidCastException for any other rule type, so IsApplicable has to
            // be checked before this method is called.
            var genericDataLoggingRule = (GenericDataLoggingRule)dataStorageRule;

            switch (genericDataLoggingRule.TriggerMode)
            {
                // A Disabled rule throws here instead of yielding an empty list, so such rules
                // have to be filtered out before this call.
                case LoggingTriggerMode.Disabled:
                    throw new NotSupportedException("Disabled");

                // Continuous mode uses only AlwaysLoggingSettings with a null condition, so each
                // resulting rule has ConditionEnabled false. Alarm-state settings are not read in
                // this mode.
                case LoggingTriggerMode.Continuous:
                    return CreateGenericLoggingEvaluators(genericDataLoggingRule, genericDataLoggingRule.AlwaysLoggingSettings,
                                                          dataLoggingManager, controllerGetter, logData, dataLoggingEvaluatorsBufferSize, (LantariaCondition)null);

                // Machine-state evaluators come first, then alarm-event ones. Concat is lazy, and
                // ToList materializes both into a single list before returning.
                case LoggingTriggerMode.MachineState:
                    return CreateMachineStateLoggingEvaluators(genericDataLoggingRule, dataLoggingManager, controllerGetter,
                                                          logData, dataLoggingEvaluatorsBufferSize).Concat(CreateAlarmEventLoggingEvaluators(genericDataLoggingRule, dataLoggingManager, controllerGetter,
                                                          logData, dataLoggingEvaluatorsBufferSize)).ToList();

                // Any TriggerMode value outside the three handled ones, such as an undefined enum
                // number, lands here.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Builds up to three kinds of evaluator for one settings block, always in the order time,
        /// speed, step. A kind whose sub-rule IsDisabled is true is skipped, so three disabled
        /// sub-rules give an empty list. The same condition, possibly null, goes to every evaluator
        /// built here.
        /// </summary>
        private static IEnumerable<IDataLoggingEvaluator> CreateGenericLoggingEvaluators(
            GenericDataLoggingRule genericDataLoggingRule, GenericLogging genericLogging,
            IDataLoggingManager dataLoggingManager, EvaluatorController.ActiveChannelsGetter controllerGetter,
            bool logData, TimeSpan dataLoggingEvaluatorsBufferSize, LantariaCondition condition)
        {
            var list = new List<IDataLoggingEvaluator>();

            // Time-based logging yields exactly one evaluator covering all entities.
            if (!genericLogging.TimeBasedRule.IsDisabled)
            {
                list.Add(CreateTimeBasedLoggingEvaluator(genericDataLoggingRule, genericLogging, dataLoggingManager,
                    controllerGetter, logData, dataLoggingEvaluatorsBufferSize, condition));
            }

            // Speed- and step-based settings can each produce several evaluators, hence AddRange.
            if (!genericLogging.SpeedBasedRule.IsDisabled)
            {
                list.AddRange(CreateSpeedBasedDataLoggingRuleEvaluators(genericDataLoggingRule, genericLogging,
                    dataLoggingManager, controllerGetter, logData, dataLoggingEvaluatorsBufferSize, condition));
            }

            if (!genericLogging.StepBasedRule.IsDisabled)
            {
                list.AddRange(CreateStepBasedDataLoggingRuleEvaluators(genericDataLoggingRule, genericLogging,
                    dataLoggingManager, controllerGetter, logData, dataLoggingEvaluatorsBufferSize, condition));
            }

            return list;
        }

        /// <summary>
        /// Creates one time-based evaluator over every entity the manager reports for the rule.
        /// </summary>
        private static IDataLoggingEvaluator CreateTimeBasedLoggingEvaluator(GenericDataLoggingRule genericDataLoggingRule, 
            GenericLogging genericLogging, IDataLoggingManager dataLoggingManager,
            EvaluatorController.ActiveChannelsGetter controllerGetter, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize, LantariaCondition condition)
        {
            var timeBasedDataStorage = new DataStorageGroup();
            // The manager is queried again on each call, and each entity is added to a group
            // created just for this evaluator, so evaluators never share a group.
            dataLoggingManager.GetDataStorageRuleUsedEntities(genericDataLoggingRule)
                .ForEach(e => timeBasedDataStorage.Entities.Add(e));

            // The configured rate may be in any time unit. It is converted to seconds and cast to
            // double for TimeSpan; for example, a rate of 2 min becomes 120 s and a LoggingRate of
            // 00:02:00. ConditionEnabled follows whether a condition was passed.
            var timeBasedRule = new ConditionalTimeBasedLoggingRule()
                                           {
                                               IsDisabled = false,
                                               ConditionEnabled = condition != null,
                                               Condition = condition,
                                               LoggingRate =
                                                   TimeSpan.FromSeconds(
                                                       (double)
                                                       genericLogging.TimeBasedRule.Rate.ConvertTo(
                                                           SystemUnitsProvider.Units.Second).Value),
                                           };

            // The rule joins the group's Rules before the evaluator is built. The evaluator itself
            // receives only the rule.
            timeBasedDataStorage.Rules.Add(timeBasedRule);

            return new TimeBasedDataLoggingEvaluator(dataLoggingManager, controllerGetter, timeBasedRule, logData,
                                                  dataLoggingEvaluatorsBufferSize);
        }

        /// <summary>
        /// Creates one single-value evaluator per distinct speed reference among the rule's
        /// entities, so machines that share a reference share an evaluator.
        /// </summary>
        private static IEnumerable<IDataLoggingEvaluator> CreateSpeedBasedDataLoggingRuleEvaluators(GenericDataLoggingRule genericDataLoggingRule, 
            GenericLogging genericLogging, IDataLoggingManager dataLoggingManager,
            EvaluatorController.ActiveChannelsGetter controllerGetter, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize, LantariaCondition condition)
        {
            var dataLoggingEvaluatorsToBeUsed = new List<IDataLoggingEvaluator>();

            // A null key means no speed reference could be resolved, and those entities get no
            // speed-based logging. Example: A and B on machine M1 with reference S1 form one
            // group. C, on a machine without its own reference in a train with reference S2, forms
            // another. That gives two evaluators, and an entity not on a machine component is left
            // out.
            foreach (var group in dataLoggingManager.GetDataStorageRuleUsedEntities(genericDataLoggingRule)
                                                              .GroupBy(GetMachineSpeedReference)
                                                              .Where(g => g.Key != null))
            {
                var speedBasedDataStorage = new DataStorageGroup();
                group.ForEach(e => speedBasedDataStorage.Entities.Add(e));

                // Pattern mode watches the group's speed reference as Entity. DeltaValue takes the
                // configured rate as it is, without the unit conversion applied to the time-based
                // rate.
                var speedBasedRule = new ConditionalSingleValueBasedLoggingRule
                                                           {
                                                               IsDisabled = false,
                                                               ConditionEnabled = condition != null,
                                                               Condition = condition,
                                                               Mode = LoggingRuleMode.Pattern,
                                                               Entity = group.Key,
                                                               DeltaValue = genericLogging.SpeedBasedRule.Rate
                                                           };

                speedBasedDataStorage.Rules.Add(speedBasedRule);

                dataLoggingEvaluatorsToBeUsed.Add(new SingleValueBasedDataLoggingEvaluator(dataLoggingManager, controllerGetter, speedBasedRule, logData,
                                                  dataLoggingEvaluatorsBufferSize));
            }

            return dataLoggingEvaluatorsToBeUsed;
        }

        private static IEnumerable<IDataLoggingEvaluator> CreateStepBasedDataLoggingRuleEvaluators(GenericDataLoggingRule genericDataLoggingRule, 
            GenericLogging genericLogging, IDataLoggingManager dataLoggingManager,
            EvaluatorController.ActiveChannelsGetter controllerGetter, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize, LantariaCondition condition)
        {
            // The scope and the rate both come from genericLogging, so a machine state's own
            // step-based scope applies in machine-state mode.
            var config = genericLogging.StepBasedRule;
            var dataLoggingEvaluatorsToBeUsed = new List<IDataLoggingEvaluator>();

            // An enabled sub-rule can still have a Disabled scope, which throws. Machine and
            // MachineTrain give one evaluator over all entities with the matching
            // LoggingRuleScope. The two subgroup scopes give one Group-scoped evaluator per
            // machine or per train.
            switch (config.Scope)
            {
                case GenericLoggingRuleScope.Disabled:
                    throw new NotSupportedException("Disabled");

                case GenericLoggingRuleScope.Machine:
                    dataLoggingEvaluatorsToBeUsed.Add(CreateStepBasedScopeDataLoggingRuleEvaluator(genericDataLoggingRule, genericLogging,
                                                                                LoggingRuleScope.Machine, dataLoggingManager, controllerGetter,
                                                                                logData, dataLoggingEvaluatorsBufferSize, condition));
                    break;

                case GenericLoggingRuleScope.MachineTrain:
                    dataLoggingEvaluatorsToBeUsed.Add(CreateStepBasedScopeDataLoggingRuleEvaluator(genericDataLoggingRule, genericLogging,
                                                                                LoggingRuleScope.Train, dataLoggingManager, controllerGetter,
                                                                                logData, dataLoggingEvaluatorsBufferSize, condition));
                    break;

                case GenericLoggingRuleScope.MachineSubGroup:
                    // The manager's entities are grouped per machine here, and entities not on a
                    // machine component fall out of every group.
                    dataLoggingEvaluatorsToBeUsed.AddRange(CreateStepBasedSubGroupDataLoggingRuleEvaluators(genericDataLoggingRule, genericLogging,
                                                                                    GetDataEntitiesGroupedByMachine(
                                                                                            dataLoggingManager.GetDataStorageRuleUsedEntities(
                                                                                                genericDataLoggingRule)),
                                                                                    dataLoggingManager, controllerGetter,
                                                                                    logData, dataLoggingEvaluatorsBufferSize, condition));
                    break;

                case GenericLoggingRuleScope.MachineTrainSubGroup:
                    dataLoggingEvaluatorsToBeUsed.AddRange(CreateStepBasedSubGroupDataLoggingRuleEvaluators(genericDataLoggingRule, genericLogging,
                                                                                    GetDataEntitiesGroupedByMachineTrain(
                                                                                            dataLoggingManager.GetDataStorageRuleUsedEntities(
                                                                                                genericDataLoggingRule)),
                                                                                    dataLoggingManager, controllerGetter,
                                                                                    logData, dataLoggingEvaluatorsBufferSize, condition));
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            return dataLoggingEvaluatorsToBeUsed;
        }

        /// <summary>
        /// Creates a single step-based evaluator over every entity the rule uses. The scope
        /// argument, Machine or Train, is the only difference between its two callers.
        /// </summary>
        private static IDataLoggingEvaluator CreateStepBasedScopeDataLoggingRuleEvaluator(
            GenericDataLoggingRule genericDataLoggingRule, GenericLogging genericLogging,
            LoggingRuleScope loggingScope, IDataLoggingManager dataLoggingManager,
            EvaluatorController.ActiveChannelsGetter controllerGetter, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize, LantariaCondition condition)
        {
            var stepBasedDataStorage = new DataStorageGroup();
            dataLoggingManager.GetDataStorageRuleUsedEntities(genericDataLoggingRule)
                .ForEach(e => stepBasedDataStorage.Entities.Add(e));

            // DeltaValueFdr takes the configured step rate unconverted, and DeltaValueFrequency is
            // fixed at 0 Hz. The subgroup builder sets the same values and differs only in
            // LoggingRuleScope.Group.
            var stepBasedRule = new ConditionalValueBasedLoggingRule
                                               {
                                                   IsDisabled = false,
                                                   ConditionEnabled=condition!=null,
                                                   Condition=condition,
                                                   DeltaValueFdr = genericLogging.StepBasedRule.Rate,
                                                   LoggingScope = loggingScope,
                                                   DeltaValueFrequency = new PhysicalValue(0, SystemUnitsProvider.Units.Hertz, true),
                                               };

            stepBasedDataStorage.Rules.Add(stepBasedRule);

            return new ValueBasedDataLoggingEvaluator(dataLoggingManager, controllerGetter, stepBasedRule, logData,
                                                  dataLoggingEvaluatorsBufferSize);
            
        }

        /// <summary>
        /// Creates one evaluator per supplied entity group, each with its own DataStorageGroup, so
        /// an empty sequence of groups gives an empty list. The groups come from the deferred
        /// grouping helpers and are only computed when this loop enumerates them.
        /// </summary>
        private static IEnumerable<IDataLoggingEvaluator> CreateStepBasedSubGroupDataLoggingRuleEvaluators(
            GenericDataLoggingRule genericDataLoggingRule, GenericLogging genericLogging, 
            IEnumerable<IEnumerable<IDataEntity>> dataEntityGroups, IDataLoggingManager dataLoggingManager,
            EvaluatorController.ActiveChannelsGetter controllerGetter, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize, LantariaCondition condition)
        {
            var dataLoggingEvaluatorsToBeUsed = new List<IDataLoggingEvaluator>();

            foreach (var dataEntityGroup in dataEntityGroups)
            {
                var stepBasedDataStorage = new DataStorageGroup();
                dataEntityGroup.ForEach(e => stepBasedDataStorage.Entities.Add(e));

                var stepBasedRule = new ConditionalValueBasedLoggingRule
                                                   {
                                                       IsDisabled = false,
                                                       ConditionEnabled=condition!=null,
                                                       Condition=condition,
                                                       DeltaValueFdr = genericLogging.StepBasedRule.Rate,
                                                       LoggingScope = LoggingRuleScope.Group,
                                                       DeltaValueFrequency = new PhysicalValue(0, SystemUnitsProvider.Units.Hertz, true),
                                                   };

                stepBasedDataStorage.Rules.Add(stepBasedRule);

                dataLoggingEvaluatorsToBeUsed.Add(new ValueBasedDataLoggingEvaluator(dataLoggingManager, controllerGetter, stepBasedRule, logData,
                                                  dataLoggingEvaluatorsBufferSize));
            }

            return dataLoggingEvaluatorsToBeUsed;
        }
        
        /// <summary>
        /// Creates alarm evaluators only for enabled alarm rules. No condition is attached, so
        /// these evaluators are not gated by machine states. Example: a Machine-scoped rule and a
        /// MachineSubGroup rule over entities on three machines give 1 + 3 = 4 evaluators.
        /// </summary>
        private static IEnumerable<IDataLoggingEvaluator> CreateAlarmEventLoggingEvaluators(GenericDataLoggingRule genericDataLoggingRule, IDataLoggingManager dataLoggingManager, EvaluatorController.ActiveChannelsGetter controllerGetter, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize)
        {
            var dataLoggingEvaluatorsToBeUsed = new List<IDataLoggingEvaluator>();
        
            // For the subgroup scopes, the manager is queried and the entities are regrouped again
            // for every alarm rule.
            foreach (var rule in genericDataLoggingRule.AlarmStateLogging.AlarmRules.Where(r => !r.IsDisabled))
            {
                switch (rule.LoggingScope)
                {
                    // An enabled alarm rule whose scope is Disabled throws instead of being
                    // skipped.
                    case GenericLoggingRuleScope.Disabled:
                        throw new NotSupportedException("Disabled");

                    case GenericLoggingRuleScope.Machine:
                        dataLoggingEvaluatorsToBeUsed.Add(CreateAlarmEventScopeLoggingEvaluator(genericDataLoggingRule, rule,
                                                                                    LoggingRuleScope.Machine,
                                                                                    dataLoggingManager, controllerGetter,
                                                                                    logData, dataLoggingEvaluatorsBufferSize));
                        break;

                    case GenericLoggingRuleScope.MachineTrain:
                        dataLoggingEvaluatorsToBeUsed.Add(CreateAlarmEventScopeLoggingEvaluator(genericDataLoggingRule, rule,
                                                                                    LoggingRuleScope.Train,
                                                                                    dataLoggingManager, controllerGetter,
                                                                                    logData, dataLoggingEvaluatorsBufferSize));
                        break;

                    case GenericLoggingRuleScope.MachineSubGroup:
                        dataLoggingEvaluatorsToBeUsed.AddRange(CreateAlarmEventSubGroupLoggingEvaluators(genericDataLoggingRule, rule,
                                                                                        GetDataEntitiesGroupedByMachine(
                                                                                                dataLoggingManager.GetDataStorageRuleUsedEntities(
                                                                                                    genericDataLoggingRule)),
                                                                                        dataLoggingManager, controllerGetter,
                                                                                        logData, dataLoggingEvaluatorsBufferSize));
                        break;

                    case GenericLoggingRuleScope.MachineTrainSubGroup:
                        dataLoggingEvaluatorsToBeUsed.AddRange(CreateAlarmEventSubGroupLoggingEvaluators(genericDataLoggingRule, rule,
                                                                                        GetDataEntitiesGroupedByMachineTrain(
                                                                                                dataLoggingManager.GetDataStorageRuleUsedEntities(
                                                                                                    genericDataLoggingRule)),
                                                                                        dataLoggingManager, controllerGetter,
                                                                                        logData, dataLoggingEvaluatorsBufferSize));
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return dataLoggingEvaluatorsToBeUsed;
        }

        /// <summary>
        /// Creates one evaluator over all rule entities for a single alarm rule. Pre- and
        /// post-logging durations come from the shared AlarmStateLogging settings, while rate and
        /// severity come from the individual alarm rule.
        /// </summary>
        private static IDataLoggingEvaluator CreateAlarmEventScopeLoggingEvaluator(GenericDataLoggingRule genericDataLoggingRule, 
        AlarmStateRule alarmStateRule, LoggingRuleScope loggingScope, IDataLoggingManager dataLoggingManager,
        EvaluatorController.ActiveChannelsGetter controllerGetter, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize)
        {
            var alarmStateSettings = genericDataLoggingRule.AlarmStateLogging;
            var alarmStateDataStorage = new DataStorageGroup();
            dataLoggingManager.GetDataStorageRuleUsedEntities(genericDataLoggingRule).ForEach(e => alarmStateDataStorage.Entities.Add(e));
            // Each duration mode is chosen from the raw Value in its own unit before conversion:
            // positive gives Fixed, zero or negative gives None. For example, a pre-logging
            // duration of 500 ms has Value 500, so its mode is Fixed, and it converts to 0.5 s.
            // The durations are assigned even when their mode is None.
            var alarmRule = new AlarmEventLoggingRule
                                         {
                                             IsDisabled = false,
                                             PreLoggingDurationMode = alarmStateSettings.PreLoggingDuration.Value > 0 ? AlarmEventLoggingRuleDurationMode.Fixed : AlarmEventLoggingRuleDurationMode.None,
                                             PostLoggingDurationMode = alarmStateSettings.PostLoggingDuration.Value > 0 ? AlarmEventLoggingRuleDurationMode.Fixed : AlarmEventLoggingRuleDurationMode.None,
                                             PreLoggingDuration = TimeSpan.FromSeconds((double)alarmStateSettings.PreLoggingDuration.ConvertTo(SystemUnitsProvider.Units.Second).Value),
                                             PostLoggingDuration = TimeSpan.FromSeconds((double)alarmStateSettings.PostLoggingDuration.ConvertTo(SystemUnitsProvider.Units.Second).Value),
                                             LoggingRate = TimeSpan.FromSeconds((double)alarmStateRule.LoggingRate.ConvertTo(SystemUnitsProvider.Units.Second).Value),
                                             LoggingScope = loggingScope,
                                         };
            // Each generated rule carries exactly one severity, the alarm rule's AlarmEventLevel.
            alarmRule.Severities.Add(alarmStateRule.AlarmEventLevel);
            alarmStateDataStorage.Rules.Add(alarmRule);

            return new AlarmEventGroupedBufferedDataLoggerEvaluator(dataLoggingManager, controllerGetter, alarmRule, logData,
                                                  dataLoggingEvaluatorsBufferSize);
        }

        /// <summary>
        /// Works like the single-scope alarm builder, but runs once per entity group and uses
        /// LoggingRuleScope.Group. The shared pre- and post-logging settings are read once, outside
        /// the loop.
        /// </summary>
        private static IEnumerable<IDataLoggingEvaluator> CreateAlarmEventSubGroupLoggingEvaluators(GenericDataLoggingRule genericDataLoggingRule, AlarmStateRule alarmStateRule,
        IEnumerable<IEnumerable<IDataEntity>> dataEntityGroups, IDataLoggingManager dataLoggingManager,
        EvaluatorController.ActiveChannelsGetter controllerGetter, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize)
        {
            var dataLoggingEvaluatorsToBeUsed = new List<IDataLoggingEvaluator>();
            var alarmStateSettings = genericDataLoggingRule.AlarmStateLogging;

            foreach (var dataEntityGroup in dataEntityGroups)
            {
                var alarmStateDataStorage = new DataStorageGroup();
                dataEntityGroup.ForEach(e => alarmStateDataStorage.Entities.Add(e));
                // The field values match CreateAlarmEventScopeLoggingEvaluator except for
                // LoggingScope. Any change to the duration or rate logic has to be made in both
                // builders to keep the two paths alike.
                var alarmRule = new AlarmEventLoggingRule
                                             {
                                                 IsDisabled = false,
                                                 PreLoggingDurationMode = alarmStateSettings.PreLoggingDuration.Value > 0 ? AlarmEventLoggingRuleDurationMode.Fixed : AlarmEventLoggingRuleDurationMode.None,
                                                 PostLoggingDurationMode = alarmStateSettings.PostLoggingDuration.Value > 0 ? AlarmEventLoggingRuleDurationMode.Fixed : AlarmEventLoggingRuleDurationMode.None,
                                                 PreLoggingDuration = TimeSpan.FromSeconds((double)alarmStateSettings.PreLoggingDuration.ConvertTo(SystemUnitsProvider.Units.Second).Value),
                                                 PostLoggingDuration = TimeSpan.FromSeconds((double)alarmStateSettings.PostLoggingDuration.ConvertTo(SystemUnitsProvider.Units.Second).Value),
                                                 LoggingRate = TimeSpan.FromSeconds((double)alarmStateRule.LoggingRate.ConvertTo(SystemUnitsProvider.Units.Second).Value),
                                                 LoggingScope = LoggingRuleScope.Group,
                                             };
                alarmRule.Severities.Add(alarmStateRule.AlarmEventLevel);
                alarmStateDataStorage.Rules.Add(alarmRule);

                dataLoggingEvaluatorsToBeUsed.Add(new AlarmEventGroupedBufferedDataLoggerEvaluator(dataLoggingManager, controllerGetter, alarmRule, 
                                                                          logData, dataLoggingEvaluatorsBufferSize));
            }

            return dataLoggingEvaluatorsToBeUsed;
        }

        /// <summary>
        /// Each MachineStateLogging entry serves as a full GenericLogging block and gets its own
        /// evaluator set, gated by a condition that its named state is true. Example: entries for
        /// Running and Idle, each with only time-based logging enabled, give two time-based
        /// evaluators with different conditions.
        /// </summary>
        private static IEnumerable<IDataLoggingEvaluator> CreateMachineStateLoggingEvaluators(GenericDataLoggingRule genericDataLoggingRule, IDataLoggingManager dataLoggingManager, EvaluatorController.ActiveChannelsGetter controllerGetter, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize)
        {
            var dataLoggingEvaluatorsToBeUsed = new List<IDataLoggingEvaluator>();    
            // The rule's root has to be the machinery container. A root of another type throws
            // InvalidCastException here, before any evaluator is built.
            var machinesContainer = (IMachineryContainer)genericDataLoggingRule.Parent.Root;

            foreach (var machineState in genericDataLoggingRule.MachineStateLogging)
            {
                var condition = new LantariaGroupCondition
                                    {
                                        Operator = LantariaGroupCondition.ConditionOperator.And
                                    };

                // Same-named states on several machines are all required to be true at once,
                // because they are ANDed together. If no state matches, the group condition has no
                // children, and how it evaluates then depends on LantariaGroupCondition.
                foreach (
                    var stateEntity in GetMatchingStateEntities(machinesContainer, machineState.MachineState))
                {
                    // Each matched state must equal MachineState.True for its child condition to
                    // hold.
                    var stateCondition = new LantariaStateCondition
                                             {
                                                 Operator = LantariaStateCondition.ConditionOperator.Equal,
                                                 Entity = stateEntity
                                             };
                    stateCondition.Values.Add(MachineState.True);

                    condition.Children.Add(stateCondition);
                }

                // The condition is never null here, so every evaluator from this path has
                // ConditionEnabled true.
                dataLoggingEvaluatorsToBeUsed.AddRange(CreateGenericLoggingEvaluators(genericDataLoggingRule, machineState,
                                                                                      dataLoggingManager, controllerGetter,
                                                                                      logData,
                                                                                      dataLoggingEvaluatorsBufferSize, condition));
            }
        
            return dataLoggingEvaluatorsToBeUsed;
        }

        /// <summary>
        /// The machine's own speed reference wins, and the machine train's is the fallback. The
        /// result is null when the entity has no point, its node is not a
        /// MachineComponentPointLocation, there is no component, or neither reference is set.
        /// </summary>
        private static IScalarDataEntity GetMachineSpeedReference(IDataEntity dataEntity)
        {
            var machineComponent = (dataEntity.Point?.AssociatedMachineryNode as MachineComponentPointLocation)?.MachineComponent;

            return machineComponent?.Machine?.SpeedReference ?? machineComponent?.MachineTrain?.SpeedReference;
        }

        /// <summary>
        /// Groups entities by the machine train of their machine component, and removes the
        /// null-key group of entities without one. GroupBy keeps groups in order of first
        /// appearance, and nothing runs until the result is enumerated.
        /// </summary>
        private static IEnumerable<IEnumerable<IDataEntity>> GetDataEntitiesGroupedByMachineTrain(
            IEnumerable<IDataEntity> dataEntities)
        {
            return dataEntities.GroupBy(e => (e.Point?.AssociatedMachineryNode as MachineComponentPointLocation)?.MachineComponent?.MachineTrain)
                        .Where(g => g.Key != null)
                        .Select(e => e.AsEnumerable());
        }

        /// <summary>
        /// Works like the train grouping but is keyed by machine, so entities on two machines of
        /// one train land in separate groups.
        /// </summary>
        private static IEnumerable<IEnumerable<IDataEntity>> GetDataEntitiesGroupedByMachine(
            IEnumerable<IDataEntity> dataEntities)
        {
            return dataEntities.GroupBy(e => (e.Point?.AssociatedMachineryNode as MachineComponentPointLocation)?.MachineComponent?.Machine)
                        .Where(g => g.Key != null)
                        .Select(e => e.AsEnumerable());
        }

        /// <summary>
        /// Searches every top-level child of the container for machine states and compares names
        /// with ordinal, case-sensitive string equality. The query is deferred and runs when the
        /// caller iterates it. The explicit cast throws if a machine state does not implement
        /// ILantariaStateEntity.
        /// </summary>
        private static IEnumerable<ILantariaStateEntity> GetMatchingStateEntities(IMachineryContainer machineryContainer, string name)
        {
            // Return all active machine states whose name matches
            return machineryContainer.MachineryContainerChildren
                        .SelectMany(c => c.FindAllChildrenOfType<IMachineState>(false)
                                 .Where(ms => ms.IsActive)
                                 .Select(ms => (ILantariaStateEntity)ms))
                        .Where(e => name.Equals(e.Name));
        }
    }
}
