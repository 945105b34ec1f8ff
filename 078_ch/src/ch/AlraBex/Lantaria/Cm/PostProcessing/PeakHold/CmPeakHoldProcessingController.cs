/*
 * Feeds each synchronized input spectrum to one peak-hold calculator per active peak-hold spectrum
 * entity and appends whatever spectra they return. The calculators are created once in the
 * constructor and live until Dispose, so each one receives every input spectrum of its processing.
 * TreatedEntities tells the post-processing whose sources to synchronize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using LantariaCmPostProcessing;

namespace ch.AlraBex.Lantaria.Cm.PostProcessing.PeakHold
{
    internal class CmPeakHoldProcessingController : ICmProcessingController
    {
        /// <summary>
        /// Index 2 makes this controller run after the index 1 controllers once the post-processing
        /// sorts them.
        /// </summary>
        public const int SORT_INDEX = 2;
        private readonly CmPeakHoldProcessing m_processing;
        private readonly List<PeakHoldCalculator> m_calculators;

        /// <summary>
        /// At most one item per active entity, since each calculator returns one spectrum or null
        /// per call.
        /// </summary>
        public int OutputCount => m_processing.PeakHoldSpectrumDataEntities.Count(e => e.IsActive);

        public int SortIndex => SORT_INDEX;

        public IEnumerable<IDataEntity> TreatedEntities { get; }

        public CmPeakHoldProcessingController(CmPeakHoldProcessing processing)
        {
            if (processing == null)
            {
                throw new ArgumentNullException(nameof(processing));
            }

            m_processing = processing;
            m_calculators = new List<PeakHoldCalculator>(m_processing.PeakHoldSpectrumDataEntities.Count);

            var treatedEntities = new List<IDataEntity>();
            foreach (var peakHoldSpectrum in m_processing.PeakHoldSpectrumDataEntities.Where(e => e.IsActive))
            {
                // Entities are treated only when the input spectrum comes from another processing
                // block.
                if (m_processing.PeakHoldInputSpectrum.ProcessingBlock != m_processing.ProcessingBlock)
                {
                    treatedEntities.Add(peakHoldSpectrum);
                }
                m_calculators.Add(new PeakHoldCalculator(peakHoldSpectrum));
            }
            TreatedEntities = treatedEntities;
        }

        public void PerformProcessing(DateTime timeStamp, IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> availableDataItems, List<ILantariaDataItem> outputDataItems)
        {
            if (availableDataItems.TryGetValue(m_processing.PeakHoldInputSpectrum.Identifier, out var spectrumAsItem) && spectrumAsItem != null)
            {
            // Explicit cast: a non-spectrum item under the input identifier throws
            // InvalidCastException.
            var spectrum = (ILantariaSpectrumDataItem) spectrumAsItem;
                foreach (var calculator in m_calculators)
                {
                    // A null result appends nothing for this calculator.
                    var peakHoldSpectrum = calculator.Add(spectrum);
                    if (peakHoldSpectrum != null)
                    {
                        outputDataItems.Add(peakHoldSpectrum);
                    }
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
