/*
 * Rule contract: IsApplicable decides whether the rule concerns a validable object, and Validate
 * checks it in a context, returning a bool and handing back a ValidationResult through its out
 * parameter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ValidationResult = ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResult;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public interface IValidationRule
    {
        bool IsApplicable(IConfigurationValidable validable);

        bool Validate(IConfigurationValidable validable, ValidationContext validationContext, out ValidationResult error);
    }
}
