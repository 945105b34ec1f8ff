using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator.TypeConverters
{
    /// <summary>
    /// Shows MimicValueIndicatorMode values as localized labels in a property-grid drop-down and
    /// maps the chosen label back to the enum.
    /// </summary>
    public class StringToIndicatorModeConverter : EnumConverter
    {
        #region Constructor

        public StringToIndicatorModeConverter() : base(typeof(MimicValueIndicatorMode))
        {
        }

        #endregion

        #region Static private methods

        /// <summary>
        /// Each label is matched exactly and case-sensitively. Unknown text, null and non-string
        /// values all give Simple instead of throwing.
        /// </summary>
        private static object FromStringToEnum(object value)
        {
            var str = value as string;

            if (string.Equals(str, Properties.Resources.MimicValueIndicatorModeSimple))
            {
                return MimicValueIndicatorMode.Simple;
            }

            if (string.Equals(str, Properties.Resources.MimicValueIndicatorModeMiniBarGraph))
            {
                return MimicValueIndicatorMode.MiniBarGraph;
            }

            if (string.Equals(str, Properties.Resources.MimicValueIndicatorModeMiniBarGraphAndValue))
            {
                return MimicValueIndicatorMode.MiniBarGraphAndValue;
            }

            // Simple is also the fallback, so an unrecognised label never surfaces as an error.
            return MimicValueIndicatorMode.Simple;
        }

        /// <summary>
        /// A value of another type gives an empty string. An undefined mode value throws
        /// ArgumentOutOfRangeException, so a new enum member also needs a case here.
        /// </summary>
        private static object FromEnumToString(object value)
        {
            if (!(value is MimicValueIndicatorMode))
            {
                return string.Empty;
            }

            var mode = (MimicValueIndicatorMode)value;

            switch (mode)
            {
                case MimicValueIndicatorMode.Simple:
                    return Properties.Resources.MimicValueIndicatorModeSimple;

                case MimicValueIndicatorMode.MiniBarGraph:
                    return Properties.Resources.MimicValueIndicatorModeMiniBarGraph;

                case MimicValueIndicatorMode.MiniBarGraphAndValue:
                    return Properties.Resources.MimicValueIndicatorModeMiniBarGraphAndValue;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion

        #region TypeConverter Members

        /// <summary>
        ///     Converts the value object to the specified destination type, using the
        ///     specified context and culture information.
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
        /// <param name="destinationType">The <see cref="System.Type" /> to convert the <paramref name="value" /> parameter to.</param>
        /// <returns>
        ///     An <see cref="Object" /> that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Neither destinationType nor culture is checked. The result is always the label from
            // FromEnumToString, whatever type was requested.
            return FromEnumToString(value);
        }

        /// <summary>
        ///     Returns whether this converter can convert an object of the given type to
        ///     the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context.
        /// </param>
        /// <param name="sourceType">A <see cref="T:System.Type"></see> that represents the type you wish to convert from. </param>
        /// <returns>
        ///     True if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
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
            // Every value goes through the label lookup, so nothing reaches the base
            // EnumConverter. A name or number it would accept yields Simple.
            return FromStringToEnum(value);
        }

        /// <summary>
        ///     Returns whether this object supports a standard set of values that can be
        ///     picked from a list, using a specified context.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context, which can be used to extract additional information about
        ///     the environment from which this converter is invoked. This parameter or
        ///     properties of this parameter can be null if there is no additional context.
        /// </param>
        /// <returns>
        ///     True if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues" />
        ///     should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        ///     Returns a collection of standard values valid for the data type, using the
        ///     specified context.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context, which can be used to extract additional information about
        ///     the environment from which this converter is invoked. This parameter or
        ///     properties of this parameter can be null if there is no additional context.
        /// </param>
        /// <returns>
        ///     A <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection"></see> that holds a standard set
        ///     of valid values, or null if the data type does not support a standard set of
        ///     values.
        /// </returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The values are enum members, and the grid turns them into labels through ConvertTo.
            // The order of this list is the drop-down order.
            var list = new List<MimicValueIndicatorMode>
            {
                MimicValueIndicatorMode.Simple,
                MimicValueIndicatorMode.MiniBarGraph,
                MimicValueIndicatorMode.MiniBarGraphAndValue
            };
            return new StandardValuesCollection(list);
        }

        #endregion
    }
}
