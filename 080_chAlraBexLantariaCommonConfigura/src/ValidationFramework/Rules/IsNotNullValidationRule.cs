using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Common;
using ConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    /// <summary>
    /// Fails only on null. An empty string or empty collection passes.
    /// </summary>
    public class IsNotNullValidationRule<T, TValue> : ValidationRule<T, TValue>
        where T : ConfigurationValidable
        where TValue : class
    {
        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
        {
            var value = ValueGetter(validable);

            if (value == null)
            {
                error = GenerateResult(validable);
                return false;
            }

            error = null;
            return true;
        }
    }
}
