/*
 * Tests that a property's value lies within an IRangeDefinition. The check is skipped, and the
 * node is valid, when the attached Condition isn't fulfilled. IConvertible values become floats;
 * exact PhysicalValue values are converted to their reference value first.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System;
    using System.Reflection;

    using Lantaria.Localization;

    public class RangeValidator : Validator
    {
        private readonly IRangeDefinition m_range;
        private readonly Condition m_condition;

        public RangeValidator(IRangeDefinition range, Condition condition)
        {
            this.m_range = range;
            this.m_condition = condition;
        }

        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            // With no Condition the range is checked; with one, it is checked only when
            // IsFulfilled returns true.
            if (this.m_condition != null && !this.m_condition.IsFulfilled(configurationNode))
            {
                return true;
            }

            var value = property.GetValue(configurationNode, null);

            // Strings are IConvertible as well, so they are parsed to float with the current
            // culture; text that can't be parsed throws.
            if (value is IConvertible)
            {
                float iValue = ((IConvertible)value).ToSingle(LantariaCultureInfo.CurrentCulture);

                // Min 0 exclusive, Max 10 inclusive: 0 fails both lower clauses, while 10 fails <
                // but passes the inclusive <=.
                return (iValue.CompareTo(this.m_range.Min) > 0 || this.m_range.MinInclusive && iValue.CompareTo(this.m_range.Min) >= 0)
                       && (iValue.CompareTo(this.m_range.Max) < 0 || this.m_range.MaxInclusive && iValue.CompareTo(this.m_range.Max) <= 0);
            }
            else if (value == null)
            {
                // An unset value passes.
                return true;
            }
            else if (value.GetType() == typeof(PhysicalValue))
            {
                // Matches PhysicalValue by exact runtime type, so derived types fall through to
                // the exception.
                float iValue = ((PhysicalValue)value).ConvertToReference().Value;

                return (iValue.CompareTo(this.m_range.Min) > 0 || this.m_range.MinInclusive && iValue.CompareTo(this.m_range.Min) >= 0)
                       && (iValue.CompareTo(this.m_range.Max) < 0 || this.m_range.MaxInclusive && iValue.CompareTo(this.m_range.Max) <= 0);
            }

            throw new NotSupportedException(string.Format("You can not use the attribute class \"{0}\" with the property type \"{1}\"!", property.PropertyType.Name, typeof(RangeValidationAttribute).Name));
        }
    }
}
