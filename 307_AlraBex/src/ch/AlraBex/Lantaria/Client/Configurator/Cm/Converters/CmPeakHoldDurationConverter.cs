/*
 * Lets a Duration expand in a property grid. It takes the base sub-properties and attaches
 * DurationUnitConverter to the DurationUnit property. After an edit, CreateInstance rebuilds a new
 * Duration from the sub-property values. The nested converter offers a fixed drop-down of time
 * units and parses unit names typed as strings.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Converters
{
    /// <summary>
    /// Type converter for <see cref="Duration"/>.
    /// </summary>
    public class CmPeakHoldDurationConverter : ExpandableObjectConverter
    {
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value,
            Attribute[] attributes)
        {
            // Ask general ConfigurationNode converter for default properties
            var properties = base.GetProperties(context, value, attributes);

            // Set TypeConverter for DurationUnit property
            var retValue = Common.Utils.ObjectPropertiesHelper.AddAttribute(properties,
                nameof(DurationUnit), new TypeConverterAttribute(typeof(DurationUnitConverter)));
            // AddAttribute may return null, and in that case the unmodified base collection is
            // used.
            return retValue ?? properties;
        }

        /// <summary>
        /// Returning true makes the property grid call CreateInstance with the edited sub-values
        /// instead of setting them on the existing Duration.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // Both entries must be present with exact runtime types. A Value boxed as a double,
            // such as 2.0, fails the float test and falls through to the base.
            if (propertyValues.Contains(nameof(DurationUnit))
                && propertyValues.Contains(nameof(Duration.Value))
                && propertyValues[nameof(DurationUnit)] is DurationUnit
                && propertyValues[nameof(Duration.Value)] is float)
            {
                return new Duration((float)propertyValues[nameof(Duration.Value)],
                    (DurationUnit)propertyValues[nameof(DurationUnit)]);
            }
            return base.CreateInstance(context, propertyValues);
        }

        internal class DurationUnitConverter : TypeConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Exclusive standard values mean the user can only choose from this list and cannot
            /// type a free value.
            /// </summary>
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // The list is every DurationUnit member except Undefined and any member for which
                // IsTimeUnit returns false.
                return new StandardValuesCollection(Enum.GetValues(typeof(DurationUnit)).Cast<DurationUnit>().Where(unit => unit != DurationUnit.Undefined && unit.IsTimeUnit()).ToArray());
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                // conversion from string to DurationUnit allowed
                if (sourceType == typeof(string))
                {
                    return true;
                }
                return base.CanConvertFrom(context, sourceType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
                object value)
            {
                try
                {
                    // converting from string to DurationUnit object
                    if (value is string)
                    {
                        // The success flag of TryParse is ignored. An unparsable string therefore
                        // returns default(DurationUnit), the enum's zero value, and does not raise
                        // an error. Numeric strings are accepted too, and this overload matches
                        // names case-sensitively.
                        Enum.TryParse(value.ToString(), out DurationUnit result);
                        return result;
                    }
                }
                catch (ArgumentException)
                {
                    throw new NotSupportedException("DurationUnit.TryParse failed.");
                }
                // Values that are not strings go to the framework base conversion.
                return base.ConvertFrom(context, culture, value);
            }
        }
    }
}
