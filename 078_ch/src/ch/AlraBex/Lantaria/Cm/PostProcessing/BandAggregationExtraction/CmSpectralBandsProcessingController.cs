/*
 * Runs every active band aggregation extraction of one spectral bands processing against the input
 * spectrum of each synchronized time slot. The constructor builds one extraction controller per
 * active extraction and records the treated entities. PerformProcessing looks up the input
 * spectrum by identifier and gives each extraction controller calculation data built for its own
 * band, and all of them write into the shared output list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.Cm.PostProcessing.BandAggregationExtraction
{
    internal class CmSpectralBandsProcessingController : ICmProcessingController
    {
        /// <summary>
        /// Index 1 places this controller ahead of peak hold, which has index 2, when the
        /// post-processing sorts by ascending index.
        /// </summary>
        public static readonly int SORT_INDEX = 1;
        private readonly CmSpectralBandsProcessing m_processing;
        private readonly List<CmBandAggregationExtractionController> m_calculators;

        /// <summary>
        /// Sums the per-extraction maxima of active extractions; for example, one Max and one Avg
        /// extraction give 2 + 1 = 3.
        /// </summary>
        public int OutputCount => m_processing.Extractions
            .Where(e => e.IsActive)
            .Sum(e => new CmBandAggregationExtractionController(e).OutputCount);

        public int SortIndex => SORT_INDEX;

        public IEnumerable<IDataEntity> TreatedEntities { get; }

        public CmSpectralBandsProcessingController(CmSpectralBandsProcessing processing)
        {
            if (processing == null)
            {
                throw new ArgumentNullException(nameof(processing));
            }

            m_processing = processing;
            m_calculators = new List<CmBandAggregationExtractionController>(m_processing.Extractions.Count);

            var treatedEntities = new List<IDataEntity>();
            foreach (var extraction in m_processing.Extractions.Where(e => e.IsActive))
            {
                // Extractions are listed as treated only when the input spectrum belongs to
                // another processing block; their source entities then become synchronizer inputs.
                if (m_processing.SpectralBandsInput.ProcessingBlock != m_processing.ProcessingBlock)
                {
                    treatedEntities.Add(extraction);
                }
                m_calculators.Add(new CmBandAggregationExtractionController(extraction));
            }
            TreatedEntities = treatedEntities;
        }

        public void PerformProcessing(DateTime timeStamp, IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> availableDataItems, List<ILantariaDataItem> outputDataItems)
        {
            // A missing or null input item skips the whole slot, and the cast below throws
            // InvalidCastException if the item is not a CmDataItem.
            if (availableDataItems.TryGetValue(m_processing.SpectralBandsInput.Identifier, out var spectrumAsItem) && spectrumAsItem != null)
            {
                var spectrum = (CmDataItem) spectrumAsItem;
                foreach (var calculator in m_calculators)
                {
                    calculator.PerformProcessing(new CmSpectrumCalculationData(spectrum, calculator.Band), outputDataItems);
                }
            }
        }

        public void Dispose()
        {
            m_calculators.ForEach(c => c.Dispose());
            m_calculators.Clear();
        }
    }
}
