using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using System;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Converters
{
    /// <summary>
    /// Converts <see cref="DataType"/> values to a localized string.
    /// </summary>
    public class DataTypeConverter : TypeConverter
    {
        /// <summary>
        /// Only conversion to string is added. Text is not parsed back into a DataType by this
        /// converter.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Convert for the string type allowed
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            // convert the enumeration to a string
            if (value is DataType dt && destinationType == typeof(string))
            {
                // The text comes from ToLocalizedString, and the culture argument is not passed to
                // it.
                return dt.ToLocalizedString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
