/*
 * Supplies the drop-down choices and string conversions for a CmSpectrumFunction property shown in
 * a property grid. GetStandardValues looks at the edited instance, which is one
 * MultiEditConfigurationNodeWrapper for a single selection or an array of them when several nodes
 * are selected. If any selected node is a peak-hold spectrum entity, it offers only Avg and Max;
 * otherwise it offers every enum value. ConvertTo writes the enum name and ConvertFrom parses it
 * back, so the text shown in the grid maps back to the same value.
 */
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Converters
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;

    /// <summary>
    /// Converter class that provides and converts the CmSpectrumFunction values of a spectrum function property.
    /// </summary>
    public class CmAggregationFunctionConverter : TypeConverter
    {
        /// <inheritdoc/>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <inheritdoc/>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning true limits the grid to the offered list, so ConvertFrom normally only
            // receives names that ConvertTo produced.
            return true;
        }

        /// <inheritdoc/>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var pd = context.PropertyDescriptor;

            // Without a property descriptor the component type and property name cannot be
            // checked, so the call fails.
            if (pd == null)
            {
                throw new NotSupportedException(Properties.Resources.PropertyDescriptorNotFound);
            }

            // A single selection arrives as one wrapper and a multi-selection as a wrapper array;
            // any other instance leaves wrappers null and ends in the exception at the end of the
            // SpectrumFunction branch.
            IEnumerable<MultiEditConfigurationNodeWrapper> wrappers = null;
            if (context.Instance is MultiEditConfigurationNodeWrapper)
            {
                wrappers = new[] { (MultiEditConfigurationNodeWrapper)context.Instance };
            }
            else if (context.Instance is MultiEditConfigurationNodeWrapper[])
            {
                wrappers = (MultiEditConfigurationNodeWrapper[])context.Instance;
            }

            if (typeof(CmSpectrumDataEntity).IsAssignableFrom(pd.ComponentType)
                || typeof(CmBandAggregationExtraction).IsAssignableFrom(pd.ComponentType))
            {
                if (pd.Name.Equals("SpectrumFunction"))
                {
                    if (wrappers != null)
                    {
                        // One peak-hold node in the selection is enough to narrow the list for
                        // every selected node; for example, a peak-hold entity selected together
                        // with a plain spectrum entity offers only Avg and Max.
                        if (wrappers.Select(n => n.ConfigurationNode).OfType<CmPeakHoldSpectrumDataEntity>().Any())
                        {
                            return new StandardValuesCollection(
                                new[] { CmSpectrumFunction.Avg, CmSpectrumFunction.Max });
                        }

                        if (wrappers != null)
                        {
                            return new StandardValuesCollection(Enum.GetValues(typeof(CmSpectrumFunction)));
                        }
                    }

                    throw new NotSupportedException(Properties.Resources.TypeConverter_NotSupported_space);
                }
            }

            // Reached for any property other than SpectrumFunction, or when the descriptor's
            // component type is neither a spectrum data entity nor a band aggregation extraction.
            throw new NotSupportedException(Properties.Resources.CmBand_Converter_T);
        }

        /// <inheritdoc/>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc/>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    // This overload is case-sensitive: "Max" yields CmSpectrumFunction.Max, while
                    // text that does not parse leaves result at the enum's default value, which is
                    // then returned.
                    Enum.TryParse<CmSpectrumFunction>(value.ToString(), out var result);
                    return result;
                }
                catch (ArgumentException)
                {
                    throw new NotSupportedException(Properties.Resources.CommandConverter_T);
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc/>
        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context,
            object value,
            Attribute[] attributes)
        {
            // An empty collection keeps the grid from expanding the value into sub-properties.
            return PropertyDescriptorCollection.Empty;
        }

        /// <inheritdoc/>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc/>
        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            if (value is CmSpectrumFunction && destinationType == typeof(string))
            {
                // The enum name produced here is the same text that ConvertFrom parses back.
                return ((CmSpectrumFunction)value).ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
