using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public static partial class ConfigurationValidable
    {
        public static void ValidateProperty<TValidable, TProperty>(this TValidable validable, Func<TValidable, TProperty> propertyGetter, ValidationResultLevel validationLevel, IConfigurationValidator<TValidable, TProperty> validator, ValidationResultCollection results)
            where TValidable : IConfigurationNode
        {
            ValidateProperty(validable, propertyGetter, validationLevel, (Guid?)null, null, validator, results);
        }
    }
}
