/*
 * Matches a data item's current severity level against an alarm limit taken from a severity filter
 * rule, with Equal and NotEqual as the only accepted operators. IsMatching first checks that the
 * rule targets this very data item. It then delegates to AreLevelsMatching, which maps each alarm
 * limit to one or two severity levels. NotEqual is the plain negation of that mapping.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Server.Core.Data.MachineStates.Evaluators;

public class MeasurementSeverityEvaluator : ICustomMachineStateConditionEvaluator
{
    #region Methods

    public bool IsMatching(FilterRuleSettings filterRuleSettings, ILantariaItem item)
    {
        // A wrong settings type throws rather than being treated as no match.
        if (filterRuleSettings is not SeverityFilterRuleSettings restrictionSettings)
        {
            throw new InvalidOperationException(
                $"{nameof(filterRuleSettings)} parameter should be {nameof(SeverityFilterRuleSettings)}");
        }


        // Items of other types, rules without a data entity, and rules for a different data entity
        // all return false.
        if (item is ILantariaDataItem lantariaDataItem && restrictionSettings.DataEntity is not null &&
            lantariaDataItem.Configuration.Identifier.Equals(restrictionSettings.DataEntity.Identifier))
        {
            // With NotEqual, limit Down and level Severity3, AreLevelsMatching gives false, so the
            // rule matches.
            switch (restrictionSettings.ComparisonOperator)
            {
                case ComparisonOperator.Equal:
                    // If the alarm limit is an "Alert..". "Detect..." etc., calculate the severity 
                    return AreLevelsMatching(restrictionSettings.Value, lantariaDataItem.SeverityLevel);
                case ComparisonOperator.NotEqual:
                    // If the alarm limit is an "Alert..". "Detect..." etc., calculate the severity  
                    return !AreLevelsMatching(restrictionSettings.Value, lantariaDataItem.SeverityLevel);
                default:
                    throw new NotSupportedException(
                        $"Comparison operator {restrictionSettings.ComparisonOperator} is not supported.");
            }
        }

        return false;
    }

    /// <summary>
    /// Alert and Detect accept level 1 of either sign, the inhibited limits only their negative
    /// levels, and MaxMin and NormalLimit only level 0. Any other limit throws, under NotEqual as
    /// well, since the exception escapes before the negation.
    /// </summary>
    private static bool AreLevelsMatching(AlarmBooleanEntityLimit alarmLimit, SeverityLevel severityLevel)
    {
        return alarmLimit switch
        {
            AlarmBooleanEntityLimit.InhibitedDanger => severityLevel.Equals(SeverityLevel.NegativeSeverity3),
            AlarmBooleanEntityLimit.InhibitedDown => severityLevel.Equals(SeverityLevel.NegativeSeverity4),
            AlarmBooleanEntityLimit.DangerPlusLimit => severityLevel.Equals(SeverityLevel.Severity3),
            AlarmBooleanEntityLimit.Down => severityLevel.Equals(SeverityLevel.Severity4),
            AlarmBooleanEntityLimit.Alert or AlarmBooleanEntityLimit.Detect => severityLevel.Equals(
                                                                                   SeverityLevel.Severity1) ||
                                                                               severityLevel.Equals(
                                                                                   SeverityLevel.NegativeSeverity1),
            AlarmBooleanEntityLimit.MaxMin or AlarmBooleanEntityLimit.NormalLimit => severityLevel.Equals(
                SeverityLevel.Severity0),
            _ => throw new ArgumentOutOfRangeException(nameof(alarmLimit), alarmLimit, null)
        };
    }

    #endregion
}
