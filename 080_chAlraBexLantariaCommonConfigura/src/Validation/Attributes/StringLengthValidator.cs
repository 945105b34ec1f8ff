/*
 * Checks that a string property's length lies within inclusive bounds, unless its Condition isn't
 * fulfilled. Other non-null types throw.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System;
    using System.Reflection;

    using Lantaria.Localization;

    public class StringLengthValidator : Validator
    {
        private readonly IStringLengthDefinition m_range;
        private readonly Condition m_condition;

        public StringLengthValidator(IStringLengthDefinition range, Condition condition)
        {
            this.m_range = range;
            this.m_condition = condition;
        }

        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            if (this.m_condition != null && !this.m_condition.IsFulfilled(configurationNode))
            {
                return true;
            }

            var value = property.GetValue(configurationNode, null);

            if (value is string)
            {
                int length = ((string)value).Length;
                // With Min 1 and Max 3, "" fails and "abc" passes.
                return length >= this.m_range.Min && length <= this.m_range.Max;
            }
            else if (value == null)
            {
                // Null is invalid here, unlike in RangeValidator, so even Min 0 rejects an unset
                // string.
                return false;
            }

            // Any non-string, non-null value reaches this line.
            throw new NotSupportedException(string.Format("You can not use the attribute class \"{0}\" with the property type \"{1}\"!", property.PropertyType.Name, typeof(StringLengthValidationAttribute).Name));
        }
    }
}
