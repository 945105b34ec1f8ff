/*
 * Evaluates a configured filter, made of numbered rules and a logical formula, against the current
 * data items and state items. Each rule takes its item from one of the two dictionaries, chosen by
 * the type of its settings. It then hands that item to one of three shared rule evaluators, picked
 * by rule type, and the per-rule booleans are fed to the formula. Each instance remembers the last
 * outcome of every rule, so a rule whose item is absent from a call reuses its earlier outcome. If
 * that rule has never been evaluated, the call yields Unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Evaluators;

using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Server.Core.Data.MachineStates.Evaluators;

public class CustomMachineStateConditionFilterEvaluator
{
    #region Constructors

    /// <summary>
    /// Seeds one Unknown entry per rule number. ToDictionary throws ArgumentException if two rules
    /// share a number, so rule numbers must be unique within a filter.
    /// </summary>
    public CustomMachineStateConditionFilterEvaluator(ConfigurationFilter configurationFilter)
    {
        _configurationFilter = configurationFilter;

        _lastRuleResults = _configurationFilter.FilterRules
                                               .ToDictionary<ConfigurationFilterRule, int, LantariaConditionEvaluationResult>(r => r.RuleNumber, _ => LantariaConditionEvaluationResult.Unknown);
    }

    #endregion

    #region Methods

    public LantariaConditionEvaluationResult Evaluate(IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> dataItems,
                                                 IDictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> stateItems)
    {
        // Maps rule number to outcome and is rebuilt on every call before being passed to the
        // formula; only _lastRuleResults survives between calls.
        Dictionary<int, bool> ruleResults = new();

        foreach (ConfigurationFilterRule rule in _configurationFilter
                                                 .FilterRules)
        {
            ILantariaItem? lantariaItem = null;
            switch (rule.FilterSettings)
            {
                case IMeasurementFilterRuleSettings measurementRule:
                    if (dataItems.TryGetValue(measurementRule.DataEntity.Identifier,
                                              out ILantariaDataItem? dataItem))
                    {
                        lantariaItem = dataItem;
                    }

                    break;
                case IStateFilterRuleSettings stateFilter:
                    if (stateItems.TryGetValue(stateFilter.StateEntity.Identifier,
                                               out ILantariaStateItem? stateItem))
                    {
                        lantariaItem = stateItem;
                    }

                    break;
                default:
                    // Only measurement and state settings are routed; any other settings type
                    // aborts the whole evaluation rather than skipping the rule.
                    throw new NotSupportedException($"Unknown filter rule setting type: {rule.FilterSettings.GetType()}");
            }

            if (lantariaItem is not null)
            {
                // The dictionary indexer throws KeyNotFoundException for a rule type that has no
                // registered evaluator.
                bool matching = _evaluators[rule.FilterRuleType].IsMatching(rule.FilterSettings, lantariaItem);
                ruleResults.Add(rule.RuleNumber, matching);
                _lastRuleResults[rule.RuleNumber] = matching ? LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.NotMatching;
            }
            else
            {
                // The item is missing from this call, so the cached outcome stands in. For
                // example, if rule 2 matched in the previous call and has no item now, it counts
                // as true again.
                switch (_lastRuleResults[rule.RuleNumber])
                {
                    case LantariaConditionEvaluationResult.Matching:
                        ruleResults.Add(rule.RuleNumber, true);
                        break;
                    case LantariaConditionEvaluationResult.NotMatching:
                        ruleResults.Add(rule.RuleNumber, false);
                        break;
                    case LantariaConditionEvaluationResult.Unknown:
                        // Returns at once, so rules later in the list are neither evaluated nor
                        // have their cached outcome refreshed in this call.
                        return LantariaConditionEvaluationResult.Unknown;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        // Evaluate the logical formula
        bool formulaResult = EvaluatorHelper.EvaluateLogicalExpression(_configurationFilter.Formula, ruleResults);

        return !formulaResult ? LantariaConditionEvaluationResult.NotMatching : LantariaConditionEvaluationResult.Matching;
    }

    #endregion

    #region Fields

    private readonly ConfigurationFilter _configurationFilter;
    /// <summary>
    /// Static, so the three evaluator instances are shared by every filter instance.
    /// </summary>
    private static readonly Dictionary<FilterRuleType, ICustomMachineStateConditionEvaluator> _evaluators;
    /// <summary>
    /// Last known outcome per rule number, kept for the lifetime of this instance and updated
    /// whenever the rule's item is present.
    /// </summary>
    private readonly IDictionary<int, LantariaConditionEvaluationResult> _lastRuleResults;

    static CustomMachineStateConditionFilterEvaluator()
    {
        _evaluators = new Dictionary<FilterRuleType, ICustomMachineStateConditionEvaluator>();
        _evaluators.Add(FilterRuleType.MachineStateActive, new MachineStateActiveEvaluator());
        _evaluators.Add(FilterRuleType.MeasurementSeverity, new MeasurementSeverityEvaluator());
        _evaluators.Add(FilterRuleType.MeasurementValue, new MeasurementValueEvaluator());
    }

    #endregion
}
