/*
 * Static catalogue of metadata descriptors and their categories. The static constructor registers
 * each descriptor once, keyed by its nameof name. Each descriptor gets a localized display name
 * from resources, an empty description, its value type and the system name of its category.
 * GetDescriptor looks descriptors up by that key, and MetaDataInfo depends on it for every
 * property read. The nested Category class builds its own dictionary the same way. Reading
 * Category.Input or any other category member runs Category's static constructor before the
 * descriptor that needs it is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Common.Configuration.MetaData
{
    public static class MetaDataProvider
    {
        /// <summary>
        /// Keyed by descriptor system name. Dictionary.Add throws on a duplicate key, so each name
        /// can be registered only once.
        /// </summary>
        private static readonly Dictionary<string, MetaDataDescriptor> m_descriptors = [];

        public static MetaDataDescriptor Bandwidth
        {
            get;
            private set;
        }

        public static MetaDataDescriptor SamplingMode
        {
            get;
            private set;
        }

        public static MetaDataDescriptor WaveformResolution
        {
            get;
            private set;
        }

        public static MetaDataDescriptor Sensitivity
        {
            get;
            private set;
        }

        public static MetaDataDescriptor SignalOrigin
        {
            get;
            private set;
        }

        public static MetaDataDescriptor WindowType
        {
            get;
            private set;
        }

        public static MetaDataDescriptor SpectrumResolution
        {
            get;
            private set;
        }

        public static MetaDataDescriptor BandStart
        {
            get;
            private set;
        }

        public static MetaDataDescriptor BandStop
        {
            get;
            private set;
        }

        static MetaDataProvider()
        {
            // The Type passed here is the one MetaDataInfo<T> must match exactly. For example,
            // Sensitivity is a string, so it pairs with MetaDataInfo<string>.
            Sensitivity = RegisterDescriptor(
                nameof(Sensitivity),
                MetaDataProviderResource.Descriptor_Sensitivity_Name,
                string.Empty, typeof(string), Category.Input);

            SignalOrigin = RegisterDescriptor(
                nameof(SignalOrigin),
                MetaDataProviderResource.Descriptor_SignalOrigin_Name,
                string.Empty, typeof(string), Category.Input);

            Bandwidth = RegisterDescriptor(
                nameof(Bandwidth),
                MetaDataProviderResource.Descriptor_Bandwidth_Name,
                string.Empty, typeof(PhysicalValue), Category.Sampling);

            // Declared as the SamplingMode enum type, not string, so MetaDataInfo's default
            // formatter applies and renders it through ToLocalizedString.
            SamplingMode = RegisterDescriptor(
                nameof(SamplingMode),
                MetaDataProviderResource.Descriptor_SamplingMode_Name,
                string.Empty, typeof(SamplingMode), Category.Sampling);

            WaveformResolution = RegisterDescriptor(
                nameof(WaveformResolution),
                MetaDataProviderResource.Descriptor_WaveformResolution_Name,
                string.Empty, typeof(PhysicalValue), Category.TimeDomain);

            WindowType = RegisterDescriptor(
                nameof(WindowType),
                MetaDataProviderResource.Descriptor_WindowType_Name,
                string.Empty, typeof(string), Category.FrequencyDomain);

            // The resource name is used exactly as spelled in the resource class.
            SpectrumResolution = RegisterDescriptor(
                nameof(SpectrumResolution),
                MetaDataProviderResource.Descriptor_SpectumResolution_Name,
                string.Empty, typeof(PhysicalValue), Category.FrequencyDomain);

            BandStart = RegisterDescriptor(
                nameof(BandStart),
                MetaDataProviderResource.Descriptor_BandStart_Name,
                string.Empty, typeof(PhysicalValue), Category.FrequencyDomain);

            BandStop = RegisterDescriptor(
                nameof(BandStop),
                MetaDataProviderResource.Descriptor_BandStop_Name,
                string.Empty, typeof(PhysicalValue), Category.FrequencyDomain);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown name and ArgumentNullException for a null
        /// one, because it uses the dictionary indexer directly.
        /// </summary>
        public static MetaDataDescriptor GetDescriptor(string systemName)
        {
            return m_descriptors[systemName];
        }

        private static MetaDataDescriptor RegisterDescriptor(string systemName, string name, string description, Type type, MetaDataCategory category)
        {
            // Only the category's system name is stored in the descriptor, not the category object
            // itself.
            var descriptor = new MetaDataDescriptor(systemName, name, description, type, category.SystemName);
            m_descriptors.Add(descriptor.SystemName, descriptor);
            return descriptor;
        }

        /// <summary>
        /// Registry of metadata categories. Each one is created once in the static constructor and
        /// exposed through a read-only property.
        /// </summary>
        public static class Category
        {
            /// <summary>
            /// Keyed by category system name, which is the nameof of each property.
            /// </summary>
            private static readonly Dictionary<string, MetaDataCategory> m_categories = [];

            public static MetaDataCategory Time
            {
                get;
                private set;
            }

            public static MetaDataCategory Input
            {
                get;
                private set;
            }

            public static MetaDataCategory Sampling
            {
                get;
                private set;
            }

            public static MetaDataCategory TimeDomain
            {
                get;
                private set;
            }

            public static MetaDataCategory FrequencyDomain
            {
                get;
                private set;
            }

            /// <summary>
            /// Each category is registered once here, and its display name comes from the localized
            /// resources.
            /// </summary>
            static Category()
            {
                Time = RegisterCategroy(
                    nameof(Time),
                     MetaDataProviderResource.Category_Time_Name);

                Input = RegisterCategroy(
                    nameof(Input),
                    MetaDataProviderResource.Category_Input_Name);

                Sampling = RegisterCategroy(
                    nameof(Sampling),
                    MetaDataProviderResource.Category_Sampling_Name);

                TimeDomain = RegisterCategroy(
                    nameof(TimeDomain),
                    MetaDataProviderResource.Category_TimeDomain_Name);

                FrequencyDomain = RegisterCategroy(
                    nameof(FrequencyDomain),
                    MetaDataProviderResource.Category_FrequencyDomain_Name);
            }

            /// <summary>
            /// Dictionary.Add throws ArgumentException if the same system name is registered twice.
            /// </summary>
            private static MetaDataCategory RegisterCategroy(string systemName, string name)
            {
                var category = new MetaDataCategory(systemName, name);
                m_categories.Add(category.SystemName, category);
                return category;
            }
        }
    }
}
