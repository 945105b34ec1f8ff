/*
 * Computes one full spectrum from each slot's spectral lines input and derives an amplitude
 * frequency line and a frequency scalar from it for every active output. The spectrum calculator
 * is created once and reused across calls. Each call builds the aggregation for each output from
 * the full spectrum's length, speed, frequencies and values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Cm;

namespace ch.AlraBex.Lantaria.Cm.PostProcessing.SpectralLines
{
    internal class CmSpectralLinesProcessingController : ICmProcessingController
    {
        /// <summary>
        /// Counts, per active output, one item unless the amplitude function is Rms plus one unless
        /// the frequency function is Occurence; for example, Rms amplitude with a non-Occurence
        /// frequency function gives 0 + 1 = 1.
        /// </summary>
        public int OutputCount => m_processing.SpectralLinesOutputs
            .Where(e => e.IsActive).Sum(e => (e.AmplitudeFunction != LantariaSpectrumAmplitudeFunction.Rms ? 1 : 0) + (e.FrequencyFunction != LantariaSpectrumFrequencyFunction.Occurence ? 1 : 0));
        /// <summary>
        /// Same index as the band processing controller, so the two may run in either order
        /// relative to each other.
        /// </summary>
        public int SortIndex => 1;
        public IEnumerable<IDataEntity> TreatedEntities { get; }

        private readonly CmSpectralLinesProcessing m_processing;
        private readonly CmSpectrumCalculator m_calculator;

        public CmSpectralLinesProcessingController(CmSpectralLinesProcessing processing)
        {
            if (processing == null)
            {
                throw new ArgumentNullException(nameof(processing));
            }

            m_processing = processing;
            m_calculator = new CmSpectrumCalculator(m_processing.FullSpectrum);
            // The full spectrum is treated only when the input comes from another processing
            // block; otherwise no dependency is added.
            TreatedEntities = m_processing.SpectralLinesInput.ProcessingBlock != m_processing.ProcessingBlock ?
                new IDataEntity[] { m_processing.FullSpectrum } : new IDataEntity[0];
        }

        public void PerformProcessing(DateTime timeStamp, IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> availableDataItems, List<ILantariaDataItem> outputDataItems)
        {
            if (availableDataItems.TryGetValue(m_processing.SpectralLinesInput.Identifier, out var dataItem) && dataItem != null)
            {
                var spectrumCalculationData = new CmSpectrumCalculationData((CmDataItem) dataItem);
                var fullSpectrum = m_calculator.Calculate(spectrumCalculationData);
                // A null full spectrum skips all outputs for this slot.
                if (fullSpectrum != null)
                {
                    foreach (var spectralLinesOutput in m_processing.SpectralLinesOutputs.Where(e => e.IsActive))
                    {
                        // AddRange enumerates the iterator immediately, so each output's items are
                        // built during this call.
                        outputDataItems.AddRange(GetOutputItems(spectralLinesOutput, fullSpectrum));
                    }
                }
            }
        }

        private IEnumerable<ILantariaDataItem> GetOutputItems(CmSpectralLinesOutput spectralLinesOutput, CmSpectrumDataItem sourceSpectrum)
        {
            // Reads the unit from the LantariaPropertyValueUnitAttribute on the runtime type's
            // OtherFrequenciesValue property; if the attribute is absent, the unit is null.
            var otherFrequenciesUnit = spectralLinesOutput
                .GetType()
                .GetProperty(nameof(spectralLinesOutput.OtherFrequenciesValue))
                .GetCustomAttributes(typeof(LantariaPropertyValueUnitAttribute), false)
                .Cast<LantariaPropertyValueUnitAttribute>()
                .FirstOrDefault()?
                .Unit;
            // A new calculator is made per output and per call, sized to the spectrum's value
            // count and with speed in cycles per minute.
            var uffsCalculator = new CmUffsCalculator(sourceSpectrum.Values.Length, CmUffsCalculator.SpeedUnits.CyclesPerMinute, spectralLinesOutput.OtherFrequenciesValue, otherFrequenciesUnit);
            var values = uffsCalculator.Aggregate(spectralLinesOutput.AmplitudeFunction, spectralLinesOutput.FrequencyFunction, sourceSpectrum.Speed, sourceSpectrum.Frequencies, sourceSpectrum.Values);
            // Item1 holds the amplitude frequency line, Item2 the frequency scalar, and Item3
            // feeds the data flags; the two conditions match those counted in OutputCount.
            if (spectralLinesOutput.AmplitudeFunction != LantariaSpectrumAmplitudeFunction.Rms)
            {
                yield return new CmFrequencyLineDataItem(spectralLinesOutput.ValueDataEntity, sourceSpectrum.TimeStamp, values.Item1, sourceSpectrum.Speed);
            }
            if (spectralLinesOutput.FrequencyFunction != LantariaSpectrumFrequencyFunction.Occurence)
            {
                yield return new CmScalarDataItem(spectralLinesOutput.FrequencyDataEntity, sourceSpectrum.TimeStamp, uffsCalculator.GetDataFlags(values.Item3), values.Item2, sourceSpectrum.Speed);
            }
        }

        public void Dispose()
        {
            m_calculator.Dispose();
        }
    }
}
