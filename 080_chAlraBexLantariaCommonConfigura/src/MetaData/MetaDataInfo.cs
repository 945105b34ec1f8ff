/*
 * Describes one metadata item that can be read from a data entity and data item and rendered as
 * text. The abstract base keeps only the descriptor's system name. It looks the descriptor up in
 * MetaDataProvider on each access to SystemName, Name, Description and Type, so that descriptor
 * must be registered there. The generic subclass holds the value extractor and an optional custom
 * formatter. GetFormatedValue extracts the value, then formats it with the custom formatter, else
 * with a default formatter keyed by type, else with ToString.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Common.Configuration.MetaData
{
    public abstract class MetaDataInfo
    {
        private readonly string m_systemName;
        private readonly bool m_isDataDependent;

        /// <summary>
        /// Default formatters keyed by the descriptor's declared value type. Only SamplingMode has
        /// one, which renders through ToLocalizedString.
        /// </summary>
        private static readonly Dictionary<Type, Func<object, string>> m_defaultFormatters = new()
        {
            { typeof(SamplingMode), FormatSamplingMode }
        };

        public abstract string GetFormatedValue(IDataEntity dataEntity, ILantariaDataItem dataItem);

        internal string SystemName
        {
            get
            {
                // GetDescriptor indexes a dictionary, so a system name that was never registered
                // throws KeyNotFoundException.
                var descriptor = MetaDataProvider.GetDescriptor(m_systemName);
                return descriptor.SystemName;
            }
        }

        public string Name
        {
            get
            {
                var descriptor = MetaDataProvider.GetDescriptor(m_systemName);
                return descriptor.Name;
            }
        }

        public string Description
        {
            get
            {
                var descriptor = MetaDataProvider.GetDescriptor(m_systemName);
                return descriptor.Description;
            }
        }

        public Type Type
        {
            get
            {
                var descriptor = MetaDataProvider.GetDescriptor(m_systemName);
                return descriptor.Type;
            }
        }

        public bool IsDataDependent
        {
            get
            {
                return m_isDataDependent;
            }
        }

        protected MetaDataInfo(string systemName, bool isDataDependent)
        {
            // Both null and empty names are rejected with ArgumentNullException.
            if (string.IsNullOrEmpty(systemName))
            {
                throw new ArgumentNullException("Argument not specified!");
            }
            m_systemName = systemName;
            m_isDataDependent = isDataDependent;
        }

        protected static bool TryGetDefaultFormatter(Type type, out Func<object, string> formatter)
        {
            return m_defaultFormatters.TryGetValue(type, out formatter);
        }

        private static string FormatSamplingMode(object samplingMode)
        {
            // Unboxing cast, so the boxed value must be a SamplingMode. The default-formatter
            // lookup by Type guarantees this when it is called from GetFormatedValue.
            var samplingModeValue = (SamplingMode)samplingMode;
            return samplingModeValue.ToLocalizedString();
        }
    }

    public class MetaDataInfo<T> : MetaDataInfo
    {
        private readonly Func<IDataEntity, ILantariaDataItem, T> m_valueExtractor;
        private readonly Func<T, string> m_customFormatter;

        public MetaDataInfo(MetaDataDescriptor descriptor, bool isDataDependent, Func<IDataEntity, ILantariaDataItem, T> valueExtractor, Func<T, string> customFormatter)
            : base(descriptor.SystemName, isDataDependent)
        {
            // The extractor is mandatory, while customFormatter may be null and then falls back to
            // the default formatting path.
            _ = valueExtractor ?? throw new ArgumentNullException("Valid value getter!");
            // The descriptor's type must equal T exactly. For example, a PhysicalValue descriptor
            // pairs only with MetaDataInfo<PhysicalValue>. This is what lets the default
            // formatter, chosen by Type, cast the boxed value.
            if (descriptor.Type != typeof(T)) { throw new ArgumentException("Descriptor type differ from interface"); }
            m_valueExtractor = valueExtractor;
            m_customFormatter = customFormatter;
        }

        public MetaDataInfo(MetaDataDescriptor descriptor, bool isDataDependent, Func<IDataEntity, ILantariaDataItem, T> valueExtractor)
            : this(descriptor, isDataDependent, valueExtractor, null)
        {
        }


        public override string GetFormatedValue(IDataEntity dataEntity, ILantariaDataItem dataItem)
        {
            var value = m_valueExtractor(dataEntity, dataItem);

            if (m_customFormatter != null)
            {
                return m_customFormatter(value);
            }
            else
            {
                // Type comes from the descriptor lookup, and the constructor check makes it equal
                // typeof(T). For example, with T = SamplingMode and no custom formatter, the value
                // goes to FormatSamplingMode.
                if (TryGetDefaultFormatter(Type, out var formatter))
                {
                    return formatter(value);
                }
                else
                {
                    return value.ToString();
                }
            }
        }

        /// <summary>
        /// Returns the raw extracted value without any formatting, so callers get the typed result.
        /// </summary>
        public T GetValue(IDataEntity dataEntity, ILantariaDataItem dataItem)
        {
            return m_valueExtractor(dataEntity, dataItem);
        }
    }
}
