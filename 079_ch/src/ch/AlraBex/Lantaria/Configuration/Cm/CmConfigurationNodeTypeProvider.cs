/*
 * Holds the node types used by this package's configuration. The static constructor creates each
 * type once, from a type name and, for all but Band, a number and one or two existing node types
 * from ConfigurationNodeTypeProvider. It also registers a resource manager for this class with
 * LantariaResourceHelper under a fixed key. All of this work happens in the static constructor, so
 * reading any field runs it, and Register exists only to run it from a known call site.
 */
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    public static class CmConfigurationNodeTypeProvider
    {
        public static readonly ConfigurationNodeType CombustionMonitoringProcessingBlock;
        public static readonly ConfigurationNodeType SpectralBandsProcessing;
        public static readonly ConfigurationNodeType SpectralLinesProcessing;
        public static readonly ConfigurationNodeType PeakHoldProcessing;
        public static readonly ConfigurationNodeType PeakHoldSpectrum;
        public static readonly ConfigurationNodeType CompositeBandSpectrum;
        public static readonly ConfigurationNodeType CompositeLineSpectrum;
        public static readonly ConfigurationNodeType BandAggregationExtraction;
        public static readonly ConfigurationNodeType AggregatedValue;
        public static readonly ConfigurationNodeType DominantBasket;
        public static readonly ConfigurationNodeType Band;

        static CmConfigurationNodeTypeProvider()
        {
            // This type and AggregatedValue are the only ones given two existing node types; every
            // other type except Band gets one.
            CombustionMonitoringProcessingBlock = new ConfigurationNodeType(
                "CombustionMonitoringProcessingBlock", 0, ConfigurationNodeTypeProvider.ProcessingBlock,
                ConfigurationNodeTypeProvider.Point);
            SpectralBandsProcessing = new ConfigurationNodeType("CMSpectralBands", 0,
                                                                ConfigurationNodeTypeProvider.Processing);
            SpectralLinesProcessing = new ConfigurationNodeType("CMSpectralLines", 1, ConfigurationNodeTypeProvider.Processing);
            PeakHoldProcessing =
                new ConfigurationNodeType("CMPeakHoldProcessing", 2, ConfigurationNodeTypeProvider.Processing);
            PeakHoldSpectrum = new ConfigurationNodeType("CMPeakHoldSpectrum", 0, ConfigurationNodeTypeProvider.SpectrumDataEntity);
            CompositeBandSpectrum =
                new ConfigurationNodeType("CMCompositeBandSpectrum", 0, ConfigurationNodeTypeProvider.SpectrumDataEntity);
            CompositeLineSpectrum = new ConfigurationNodeType("CMCompositeLineSpectrum", 0, ConfigurationNodeTypeProvider.SpectrumDataEntity);
            BandAggregationExtraction = new ConfigurationNodeType(
                "CMBandAggregationExtraction", 1, ConfigurationNodeTypeProvider.Extraction);
            AggregatedValue = new ConfigurationNodeType(
                "CMAggregatedValue", 0, ConfigurationNodeTypeProvider.FrequencyLineDataEntity, ConfigurationNodeTypeProvider.ScalarDataEntity);
            DominantBasket =
                new ConfigurationNodeType("CMDominantBasket", 1, ConfigurationNodeTypeProvider.ScalarDataEntity);
            // Band is built from its name alone, without the number or related node types that the
            // other types take.
            Band = new ConfigurationNodeType("CMBand");

            // The key joins a fixed namespace prefix with the class name, and the ResourceManager
            // reads the resources tied to this class's type.
            LantariaResourceHelper.RegisterResourceProvider($"Lantaria.CombustionMonitoring.Configuration.Cm.{nameof(CmConfigurationNodeTypeProvider)}",
                                                       new ResourceManager(typeof(CmConfigurationNodeTypeProvider)));
        }

        /// <summary>
        /// Calling this makes sure that the static constructor, including the resource
        /// registration, has run before the call returns.
        /// </summary>
        internal static void Register()
        {
            // do nothing, but force static constructor to be called
        }
    }
}
