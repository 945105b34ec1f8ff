/*
 * Accepts a property value when it is null or when its runtime type is assignable to the
 * configured type, so subclasses and implementations pass.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System;
    using System.Reflection;

    public class TypeValidator : Validator
    {
        private readonly Type m_type;

        public TypeValidator(Type type)
        {
            this.m_type = type;
        }

        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            var value = property.GetValue(configurationNode, null);

            return value == null || this.m_type.IsAssignableFrom(value.GetType());
        }
    }
}
