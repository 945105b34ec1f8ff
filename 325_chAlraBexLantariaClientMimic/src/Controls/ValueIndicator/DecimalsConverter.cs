using System;
using System.ComponentModel;
using System.Globalization;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator
{
    /// <summary>
    ///     Converts <see cref="Decimals" /> values to and from their string representation.
    /// </summary>
    public class DecimalsConverter : EnumConverter
    {
        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="DecimalsConverter" /> class.
        /// </summary>
        public DecimalsConverter()
            : base(typeof(Decimals))
        {

        }

        #endregion

        #region TypeConverter Members

        /// <summary>
        ///     Returns whether this converter can convert the object to the specified type,
        ///     using the specified context.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context.
        /// </param>
        /// <param name="sourceType">A <see cref="System.Type" /> that represents the type you wish to convert from.</param>
        /// <returns>
        ///     <c>true</c> if this converter can perform the conversion; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // String input is accepted so a decimal count can be typed into the property grid as
            // well as picked.
            if (sourceType == TypeCache.StringType)
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        ///     Converts the given object to the type of this converter, using the specified
        ///     context and culture information.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context.
        /// </param>
        /// <param name="culture">
        ///     The <see cref="System.Globalization.CultureInfo" /> to use as the current
        ///     culture.
        /// </param>
        /// <param name="value">The <see cref="Object" /> to convert.</param>
        /// <returns>
        ///     An <see cref="Object" /> that represents the converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string strValue = value as string;
            if (strValue != null)
            {
                // The localized "automatic" label is checked before numeric parsing, because
                // Convert.ToInt32 would throw FormatException on that text.
                if (strValue == Properties.Resources.MimicValueIndicatorAutomaticDecimals)
                {
                    return Decimals.Automatic;
                }

                // Any other text must be an integer, or Convert.ToInt32 throws FormatException.
                // The cast accepts any integer, so the 0 to 10 limit applies only when converting
                // back to text.
                return (Decimals)Convert.ToInt32(strValue);
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        ///     Converts the given value object to the specified type, using the specified
        ///     context and culture information.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context.
        /// </param>
        /// <param name="culture">
        ///     A <see cref="System.Globalization.CultureInfo" />. If null is passed, the
        ///     current culture is assumed.
        /// </param>
        /// <param name="value">The <see cref="Object" /> to convert.</param>
        /// <param name="destinationType">The <see cref="System.Type" /> to convert the <paramref name="value" /> parameter to.</param>
        /// <returns>
        ///     An <see cref="Object" /> that represents the converted value.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///     The <paramref name="destinationType" />
        ///     parameter is null.
        /// </exception>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // The value is unboxed directly, so a value that is not a Decimals throws
                // InvalidCastException instead of reaching the base converter.
                Decimals decValue = (Decimals)value;
                if (decValue == Decimals.Automatic)
                {
                    return Properties.Resources.MimicValueIndicatorAutomaticDecimals;
                }

                int decimalCount = (int)decValue;
                // Only counts 0 to 10 are shown as a bare number, for example 3 shows as "3". Any
                // other value falls through to the base EnumConverter.
                if (decimalCount >= 0 && decimalCount <= 10)
                {
                    return ((int)value).ToString();
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion
    }
}
