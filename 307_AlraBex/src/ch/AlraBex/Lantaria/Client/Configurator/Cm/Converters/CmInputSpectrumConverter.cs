using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Cm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Converters
{
    /// <summary>
    /// Type converter for the input spectrum of a <see cref="CmPeakHoldProcessing"/>.
    /// </summary>
    public class CmInputSpectrumConverter : TypeConverter
    {
        #region Fields

        /// <summary>
        /// Cache containing already retrieved spectra. The key is the tree position in the hardware tree with an
        /// additional information, whether the configuration node is part of the configuration set itself or part of
        /// the offline parameter set.
        /// </summary>
        private readonly Dictionary<string, ISpectrumDataEntity> m_cache;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CmInputSpectrumConverter"/> class.
        /// </summary>
        protected CmInputSpectrumConverter()
        {
            // Filled by GetStandardValues and read by ConvertFrom. The key is the same hierarchy
            // text that ConvertTo shows, so a text picked in the drop-down maps back to its
            // entity. The constructor is protected, so only derived converters create instances.
            m_cache = new Dictionary<string, ISpectrumDataEntity>();
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators
        /// <summary>
        /// <see cref="TypeConverter.GetStandardValuesSupported(ITypeDescriptorContext)"/>
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Together with the exclusive flag below, the grid shows a drop-down and accepts only
            // the offered spectra, not free text.
            return true;
        }

        /// <summary>
        /// <see cref="TypeConverter.GetStandardValuesExclusive(ITypeDescriptorContext)"/>
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets standard values of type StandardValueCollection for the given property value with the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a
        /// format context that can be used to extract additional information about the environment from which this
        /// converter is invoked. This parameter or properties of this parameter can be null.</param>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection" /> that holds a standard set
        /// of valid values, or null if the data type does not support a standard set of values.
        /// </returns>
        /// <exception cref="NotSupportedException">If no <see cref="CmPeakHoldProcessing"/> instance could be
        /// obtained from the context.</exception>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The context must not be null; there is no null check before it is used.
            var descriptor = context.PropertyDescriptor;
            if (descriptor == null)
            {
                throw new NotSupportedException("Cannot detect propertyDescriptor.");
            }

            // Obtain components
            IEnumerable<MultiEditConfigurationNodeWrapper> wrappers = null;
            // A single edited node arrives as one wrapper and a multi-selection as an array. Any
            // other instance leaves wrappers null and ends in the NotSupportedException below.
            if (context.Instance is MultiEditConfigurationNodeWrapper wrapper)
            {
                wrappers = new[] { wrapper };
            }
            else if (context.Instance is MultiEditConfigurationNodeWrapper[] wrappers1)
            {
                wrappers = wrappers1;
            }

            // Standard values exist only for the InputSpectrumDataEntity property of a
            // CmPeakHoldProcessing or a derived type.
            if (typeof(CmPeakHoldProcessing).IsAssignableFrom(descriptor.ComponentType)
                && descriptor.Name.Equals(nameof(CmPeakHoldProcessing.PeakHoldInputSpectrum)))
            {
                // Standard values are only provided if all selected instances share the same processing block.
                if (wrappers != null)
                {
                    // The first wrapper is cast directly, so it must hold a CmPeakHoldProcessing.
                    // An empty array makes First throw InvalidOperationException.
                    var processingBlock = ((CmPeakHoldProcessing)wrappers.First().ConfigurationNode)
                        .ProcessingBlock;
                    // OfType skips nodes of other types, so they never block the check. If any
                    // block differs, the method returns null and no list is offered.
                    if (wrappers.Select(w => w.ConfigurationNode)
                        .OfType<CmPeakHoldProcessing>()
                        .All(e => e.ProcessingBlock.Equals(processingBlock)))
                    {
                        // The cache is rebuilt on every call, so it holds only the spectra of the
                        // current block. Texts from an earlier list no longer convert.
                        m_cache.Clear();
                        // Cmbine spectrum data entities
                        var spectraCompositeBandProcessings
                            = processingBlock.Processings.OfType<CmSpectralBandsProcessing>()
                                .SelectMany(p => p.CompositeBandSpectrumDataEntities);
                        var spectraCompositeLineProcessings
                            = processingBlock.Processings.OfType<CmSpectralLinesProcessing>()
                                .SelectMany(p => p.CompositeLineSpectrumDataEntities);
                        var inputSpectra = processingBlock.InputSpectra.Select(i => i.SpectrumDataEntity);
                        // Union drops duplicates by the entities' equality. The order is band
                        // composites, then line composites, then input spectra.
                        var spectra = spectraCompositeBandProcessings
                            .Union<ISpectrumDataEntity>(spectraCompositeLineProcessings)
                            .Union<ISpectrumDataEntity>(inputSpectra);
                        // spectra is a lazy query, so it is enumerated here and again by ToArray.
                        // Dictionary.Add throws ArgumentException if two distinct spectra give the
                        // same hierarchy text.
                        foreach (var s in spectra)
                        {
                            // The arguments must match those in ConvertTo, or displayed texts will
                            // not be found in the cache.
                            m_cache.Add(s.GetStringHierarchy(ConfigurationView.Hardware,
                                true, false, false, out _), s);
                        }
                        return new StandardValuesCollection(spectra.ToArray());
                    }
                    // Null tells the grid that there is no standard set of values.
                    return null;
                }
                else
                {
                    // Reached when context.Instance was neither a wrapper nor a wrapper array.
                    throw new NotSupportedException("The CmPeakHoldProcessing converter should only be instantiated "
                        + "in a context, where a unique reference exists, i.e. a single instance of CmPeakHoldProcessing.");
                }
            }

            // Standard values only for measuring point: method shouldn't be called in other context.
            throw new NotSupportedException("The method TypeConverter.GetStandardValues is only supported for "
                + "indexed sources and should not be called for anything else.");
        }
        #endregion <<--- METHODS / OPERATORS --->>

        #region Methods and Operators

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter,
        /// using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a
        /// format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type" /> that represents the type you want to convert
        /// from.</param>
        /// <returns>
        /// <see langword="true" /> if this converter can perform the conversion; otherwise, <see langword="false" />.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // conversion from string to spectrum data entity allowed
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// <see cref="TypeConverter.ConvertFrom(ITypeDescriptorContext, CultureInfo, object)"/>
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value)
        {
            // Any lookup failure, such as text not offered by the last GetStandardValues call,
            // becomes an ArgumentException that names the text.
            try
            {
                // converting from string to spectrum data entity
                if (value is string)
                {
                    // conversion using cache data
                    return m_cache[(string)value];
                }
            }
            catch
            {
                throw new ArgumentException($"ConvertFrom for \"{value}\" failed.");
            }
            // Non-string values go to the base, which throws NotSupportedException for types it
            // cannot handle.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a
        /// format context.</param>
        /// <param name="destinationType">A <see cref="T:System.Type" /> that represents the type you want to convert
        /// to.</param>
        /// <returns>
        /// <see langword="true" /> if this converter can perform the conversion; otherwise, <see langword="false" />.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // conversion to string allowed
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a
        /// format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo" />. If null is passed, the current
        /// culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object" /> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type" /> to convert the value parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object" /> that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            // convert value of type ISpectrumDataEntity to string
            if (value is ISpectrumDataEntity dataEntity && destinationType == typeof(string))
            {
                // Produces the same key format under which GetStandardValues cached the entity.
                return dataEntity.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion <<--- METHODS / OPERATORS --->>
    }
}
