/*
 * Lets a property grid pick the frequency band of one or more selected band aggregation
 * extractions from the bands of the processing they share. GetStandardValues lists
 * processing.FrequencyBands and also refills m_cache, keying each band by its ToString text.
 * ConvertFrom resolves the chosen text through that cache, and ConvertTo produces the same text.
 * Because of this shared state, a string can only be converted back after GetStandardValues has
 * listed the band it names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Converters
{
    /// <summary>
    /// Converter class that converts between strings and the CmBand items of a CmSpectralBandsProcessing.
    /// </summary>
    public class CmBandConverter : TypeConverter
    {
        /// <summary>
        /// Maps a band's display text to the band object. It is rebuilt on each successful
        /// GetStandardValues call, so it only holds the bands of the most recently listed
        /// processing.
        /// </summary>
        private readonly Dictionary<string, CmBand> m_cache;

        /// <summary>Initializes a new instance of the<see cref="CmBandConverter" /> class.</summary>
        protected CmBandConverter()
        {
            this.m_cache = new Dictionary<string, CmBand>();
        }

        /// <inheritdoc/>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <inheritdoc/>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <inheritdoc/>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var pd = context.PropertyDescriptor;
            if (pd == null)
            {
                throw new NotSupportedException(Properties.Resources.TypeConverters_NotSupported_T);
            }

            // If more than one instance selected, wrappers is an array, otherwise it is the wrapper
            IEnumerable<MultiEditConfigurationNodeWrapper> wrappers = null;
            if (context.Instance is MultiEditConfigurationNodeWrapper)
            {
                wrappers = new[] { (MultiEditConfigurationNodeWrapper)context.Instance };
            }
            else if (context.Instance is MultiEditConfigurationNodeWrapper[])
            {
                wrappers = (MultiEditConfigurationNodeWrapper[])context.Instance;
            }

            // if this converter is used for bands and the context is for a property we know about
            if (typeof(CmBandAggregationExtraction).IsAssignableFrom(pd.ComponentType)
                && pd.Name.Equals("FrequencyBand"))
            {
                if (wrappers != null)
                {
                    // The first wrapped node is cast directly, so it must be a
                    // CmBandAggregationExtraction; an empty wrapper array makes First throw
                    // InvalidOperationException.
                    var processing =
                        ((CmBandAggregationExtraction)wrappers.First().ConfigurationNode).Processing;
                    // Only nodes of the extraction type take part in this check. If two selected
                    // extractions use different processings, there is no common band list, and
                    // null is returned without touching the cache.
                    if (wrappers.Select(w => w.ConfigurationNode).OfType<CmBandAggregationExtraction>().All(
                        e => e.Processing.Equals(processing)))
                    {
                        // Clearing first keeps bands of an earlier processing from resolving; two
                        // bands with the same ToString text would make Add throw
                        // ArgumentException.
                        this.m_cache.Clear();
                        foreach (var b in processing.FrequencyBands)
                        {
                            this.m_cache.Add(b.ToString(), b);
                        }

                        return new StandardValuesCollection(processing.FrequencyBands);
                    }

                    return null;
                }

                // Reached when the edited instance is neither a wrapper nor a wrapper array.
                throw new NotSupportedException(Properties.Resources.TypeConverter_NotSupported_space);
            }

            // Any other component type or property name is rejected.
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
                    // For example, after the list of a processing with bands A and B has been
                    // shown, the text of B returns that same B object. Text not in the cache
                    // raises KeyNotFoundException, which is turned into an ArgumentException that
                    // quotes the text.
                    return this.m_cache[(string)value];
                }
                catch
                {
                    throw new ArgumentException(Properties.Resources.CoditionConverter_unkonwn + (string)value + Properties.Resources.CoditionConverterNotFound);
                }
            }

            return base.ConvertFrom(context, culture, value);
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
            if (value is CmBand && destinationType == typeof(string))
            {
                // This is the same text used as the cache key, so the grid's displayed value
                // converts back to the identical band.
                return ((CmBand)value).ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
