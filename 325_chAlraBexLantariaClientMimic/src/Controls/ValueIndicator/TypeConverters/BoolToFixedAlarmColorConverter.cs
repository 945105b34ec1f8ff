using System;
using System.ComponentModel;
using System.Globalization;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator.TypeConverters
{
    /// <summary>
    /// Shows a boolean as one of two localized labels in the property grid. True is shown as the
    /// fixed alarm colour label and false as the not-fixed label.
    /// </summary>
    public class BoolToFixedAlarmColorConverter : BooleanConverter
    {
        #region TypeConverter Members

        /// <summary>
        ///     Converts the value object to the specified destination type using the
        ///     specified context and culture information.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> object that
        ///     provides a format context that can be used to extract additional information
        ///     about the environment from which this converter is being invoked. This
        ///     parameter or properties of this parameter can be null if there is no
        ///     additional context.
        /// </param>
        /// <param name="culture">
        ///     The <see cref="System.Globalization.CultureInfo" /> to use as the current
        ///     culture. If this parameter is null, then the current culture is used.
        /// </param>
        /// <param name="value">The <see cref="Object" /> to convert.</param>
        /// <param name="destinationType">The <see cref="System.Type" /> to which to convert the value.</param>
        /// <returns>
        ///     An <see cref="Object" /> that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // If the destinationType is a string object, then the boolean value is
            // converted into a string representation and returned.
            if (destinationType == TypeCache.StringType && value is bool)
            {
                // False is tested first, so only true gets the fixed label.
                if ((bool)value == false)
                {
                    return Properties.Resources.NotFixedAlarmColorProperty;
                }
                else
                {
                    return Properties.Resources.FixedAlarmColorProperty;
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        ///     Indicates whether this converter can convert an object of the given type to
        ///     the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> object that
        ///     provides a format context that can be used to extract additional information
        ///     about the environment from which this converter is being invoked. This
        ///     parameter or properties of this parameter can be null if there is no
        ///     additional context.
        /// </param>
        /// <param name="sourceType">A <see cref="System.Type" /> that represents the type you wish to convert from. </param>
        /// <returns>
        ///     True if this conversion is possible; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are accepted so the grid can hand back the label the user picked.
            if (sourceType == TypeCache.StringType)
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        ///     Converts the specified value object to the type of this converter, using the
        ///     specified context and culture information.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> object that
        ///     provides a format context that can be used to extract additional information
        ///     about the environment from which this converter is being invoked. This
        ///     parameter or properties of this parameter can be null if there is no
        ///     additional context.
        /// </param>
        /// <param name="culture">
        ///     The <see cref="System.Globalization.CultureInfo" /> to use as the current
        ///     culture. If this parameter is null, then the current culture is used.
        /// </param>
        /// <param name="value">The <see cref="Object" /> to convert.</param>
        /// <returns>
        ///     An <see cref="Object" /> that represents the converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string strValue = value as string;
            // A null or empty string is passed to the base BooleanConverter instead of being
            // matched against the labels.
            if (!string.IsNullOrEmpty(strValue))
            {
                // This is an exact, case-sensitive comparison with the fixed label. The not-fixed
                // label and any unrecognised non-empty text both give false.
                return string.Equals(Properties.Resources.FixedAlarmColorProperty, strValue);
            }

            return base.ConvertFrom(context, culture, value);
        }

        #endregion
    }
}
