using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public static partial class ConfigurationValidable
    {
        public static void ValidateNodeAttributes(IConfigurationNode node, ValidationResultCollection results)
        {
            Type nodeType = node.GetType();
            foreach (ValidationClassAttribute attribute in nodeType.GetCustomAttributes(typeof(ValidationClassAttribute), true))
            {
                ValidateAttribute(node, null, attribute, results);
            }

            foreach (PropertyInfo property in nodeType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                foreach (ValidationAttribute attribute in property.GetCustomAttributes(typeof(ValidationAttribute), true))
                {
                    ValidateAttribute(node, property, attribute, results);
                }
            }
        }

        public static void ValidateProperty<TValidable, TProperty>(this TValidable validable, Func<TValidable, TProperty> propertyGetter, ValidationResultLevel validationLevel, string propertyName, IConfigurationValidator<TValidable, TProperty> validator, ValidationResultCollection results)
            where TValidable : IConfigurationNode
        {
            ValidateProperty(validable, propertyGetter, validationLevel, (Guid?)null, propertyName, validator, results);
        }

        public static void ValidateProperty<TValidable, TProperty>(this TValidable validable, Func<TValidable, TProperty> propertyGetter, ValidationResultLevel validationLevel, Guid? errorMessageId, IConfigurationValidator<TValidable, TProperty> validator, ValidationResultCollection results)
            where TValidable : IConfigurationNode
        {
            ValidateProperty(validable, propertyGetter, validationLevel, errorMessageId, null, validator, results);
        }

        public static void ValidateProperty<TValidable, TProperty>(this TValidable validable, Func<TValidable, TProperty> propertyGetter, ValidationResultLevel validationLevel, Guid? errorMessageId, string propertyName, IConfigurationValidator<TValidable, TProperty> validator, ValidationResultCollection results)
            where TValidable : IConfigurationNode
        {
            IConfigurationValidationSession validationSession = new ValidationSession();
            if (validator.IsValid(validable, propertyGetter, validationSession))
            {
                return;
            }

            PropertyInfo property = string.IsNullOrEmpty(propertyName) ? null : validable.GetType().GetProperties().FirstOrDefault(p => p.Name == propertyName);
            ValidationResultMessage message = validator.GetResultMessage(errorMessageId ?? validator.DefaultResultMessageId, validable, propertyGetter, validable, property, validationSession);
            ValidationResultSource validationSource = property != null ? new ValidationResultSource(validable, property) : new ValidationResultSource(validable);
            ValidationResultSource valueSource = validator.GetResultValueSource(validable, property) ?? validationSource;
            results.Add(new ValidationResult(validationLevel, message, validationSource, valueSource));
        }

        private static void ValidateAttribute(IConfigurationNode node, PropertyInfo property, ValidationAttribute attribute, ValidationResultCollection results)
        {
            if (attribute.Condition != null && !attribute.Condition.IsFulfilled(node))
            {
                return;
            }

            if (attribute.GetValidator().IsValid(node, property))
            {
                return;
            }

            ValidationResultSource validationSource = property != null ? new ValidationResultSource(node, property) : new ValidationResultSource(node);
            ValidationResultSource valueSource = attribute.GetResultValueSource(node, property) ?? validationSource;
            results.Add(new ValidationResult(attribute.Level, attribute.GetResultMessage(node, property), validationSource, valueSource));
        }

        private class ValidationSession : IConfigurationValidationSession
        {
            private readonly Dictionary<Tuple<Type, object>, object> _caches = new Dictionary<Tuple<Type, object>, object>();

            public bool TryGetCache<TKey, TCache>(TKey key, out TCache cache)
            {
                if (_caches.TryGetValue(Tuple.Create(typeof(TCache), (object)key), out object value) && value is TCache typedValue)
                {
                    cache = typedValue;
                    return true;
                }

                cache = default(TCache);
                return false;
            }

            public void AddCache<TKey, TCache>(TKey key, TCache cache)
            {
                _caches[Tuple.Create(typeof(TCache), (object)key)] = cache;
            }
        }
    }
}
