/*
 * Fails a node when a string property is null or empty; a string made only of whitespace passes.
 * The default message is used unless the caller supplies a template.
 */
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using IConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;

public class StringEmptyValidationRule<T> : ValidationRule<T, string>
        where T : IConfigurationValidable
{
    public StringEmptyValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, string>> valueGetter,
            Func<T, string> errorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(
                level,
                errorTemplate ?? (_ => ValidationRule.StringEmptyValidation_DefaultMessage),
                valueGetter,
                isApplicable,
                propertyChainGetterOverride)
    {
    }

    /// <summary>
    /// Lets a caller pass an applicability check without naming a template, which then falls back
    /// to the default message.
    /// </summary>
    public StringEmptyValidationRule(ValidationResultLevel level, Expression<Func<T, string>> valueGetter, Func<T, bool> isApplicable)
            : this(level, valueGetter, null, isApplicable)
    {
    }

    public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
    {
        // Both null and "" fail here.
        if (string.IsNullOrEmpty(ValueGetter(validable)))
        {
            error = GenerateResult(validable);
            return false;
        }
        else
        {
            error = null;
            return true;
        }
    }
}
