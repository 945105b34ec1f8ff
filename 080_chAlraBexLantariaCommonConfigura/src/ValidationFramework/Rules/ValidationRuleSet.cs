/*
 * Groups the rules for one target type, with a parent set's rules following its own. Concat is
 * lazy, so the parent's Rules sequence is enumerated again each time Rules is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;

public partial class ValidationRuleSet
{
    public Type TargetType { get; }
    public IEnumerable<IValidationRule> Rules { get; }

    public ValidationRuleSet(Type targetType, IEnumerable<IValidationRule> rules, ValidationRuleSet parentValidationRuleSet = null)
    {
        TargetType = targetType;
        if (parentValidationRuleSet != null)
        {
            rules = rules.Concat(parentValidationRuleSet.Rules);
        }

        Rules = rules;
    }
}
