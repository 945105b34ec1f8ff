using System;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public static partial class ConfigurationValidable
    {
        public static void ValidateProperty<TValidable, TProperty>(TValidable validable, Func<TValidable, TProperty> propertyGetter, ValidationResultLevel validationLevel, IConfigurationNode configurationNode, string propertyName, IConfigurationValidator<TValidable, TProperty> validator, ValidationResultCollection results)
        {
            ValidateProperty(validable, propertyGetter, validationLevel, null, configurationNode, propertyName, validator, results);
        }

        public static void ValidateProperty<TValidable, TProperty>(TValidable validable, Func<TValidable, TProperty> propertyGetter, ValidationResultLevel validationLevel, Guid? errorMessageId, IConfigurationNode configurationNode, string propertyName, IConfigurationValidator<TValidable, TProperty> validator, ValidationResultCollection results)
        {
            IConfigurationValidationSession validationSession = new ValidationSession();
            if (validator.IsValid(validable, propertyGetter, validationSession))
            {
                return;
            }

            PropertyInfo property = string.IsNullOrEmpty(propertyName) ? null : configurationNode.GetType().GetProperties().FirstOrDefault(p => p.Name == propertyName);
            ValidationResultMessage message = validator.GetResultMessage(errorMessageId ?? validator.DefaultResultMessageId, validable, propertyGetter, configurationNode, property, validationSession);
            ValidationResultSource validationSource = property != null ? new ValidationResultSource(configurationNode, property) : new ValidationResultSource(configurationNode);
            ValidationResultSource valueSource = validator.GetResultValueSource(configurationNode, property) ?? validationSource;
            results.Add(new ValidationResult(validationLevel, message, validationSource, valueSource));
        }
    }
}
