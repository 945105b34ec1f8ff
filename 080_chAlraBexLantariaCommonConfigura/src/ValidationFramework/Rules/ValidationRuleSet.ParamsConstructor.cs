using System;
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;

public partial class ValidationRuleSet
{
    public ValidationRuleSet(Type targetType, params IValidationRule[] rules)
        : this(targetType, rules, null)
    {
    }
}
