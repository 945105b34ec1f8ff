/*
 * Turns each valid input waveform into an envelope waveform and an envelope spectrum, and derives
 * extraction values from them. For each waveform the signal is Butterworth filtered according to
 * the configured cutoffs and demodulated by Hilbert transform or moving RMS. The result then has
 * its DC part removed and is transformed into a spectrum by the SignalProcessing instance created
 * in the constructor. The waveform and spectrum items are added to the output bag when their
 * entities are active and used. Time-domain extractions are derived from the waveform item, and
 * frequency-domain extractions from the spectrum item. Dispose releases the SignalProcessing
 * instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Demodulation.Data;
using ch.AlraBex.Lantaria.SignalProcessing;
using Zalveria.Signal;
using Logger = ch.AlraBex.Lantaria.Logger;
using MovingRmsParameters = ch.AlraBex.Lantaria.Demodulation.Configuration.MovingRmsParameters;

namespace ch.AlraBex.Lantaria.Demodulation.PostProcessing
{
    public class DemodulationMainProcessor : DemodulationProcessor
    {
        #region Fields

        /// <summary>
        /// Butterworth order shared by the band-pass, high-pass and low-pass filters.
        /// </summary>
        private const int FILTER_ORDER = 5;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DemodulationMainProcessor));

        private readonly TimeDomainExtractionSubProcessor _timeDomainExtractionSubProcessor;
        private readonly FrequencyDomainExtractionSubProcessor _frequencyDomainExtractionSubProcessor;
        /// <summary>
        /// Created once with the configured window type and reused for every spectrum; this
        /// processor owns it and releases it in Dispose.
        /// </summary>
        private readonly SignalProcessing.SignalProcessing _signalProcessing;

        #endregion

        #region Properties

        public override IEnumerable<IDataEntity> ProvidedEntities { get; }

        #endregion

        #region Constructors

        public DemodulationMainProcessor(IDemodulationProvider demodulationProvider) : base(demodulationProvider)
        {
            // Snapshot of active entities taken at construction; per-call processing further
            // requires each entity's controller IsUsed flag.
            ProvidedEntities = demodulationProvider.DemodulationDataEntities
                .Where(e => e.IsActive)
                .ToList();
            var windowType = demodulationProvider.Spectrum.WindowType;
            _timeDomainExtractionSubProcessor = new TimeDomainExtractionSubProcessor();
            // The frequency-domain sub-processor receives the raw window type, including
            // Undefined, whereas the signal processing instance below gets a converted value.
            _frequencyDomainExtractionSubProcessor = new FrequencyDomainExtractionSubProcessor(windowType);
            // An Undefined window type is not converted; a fixed enum value cast from 1 is passed
            // instead.
            _signalProcessing =
                new SignalProcessing.SignalProcessing(
                    windowType != DemodulationWindowType.Undefined
                        ? windowType.ToTSignalWindowType()
                        : (TSignalWindowType) 1);
        }

        #endregion

        #region Methods

        public override void ProcessDataItems(IConsumedData inputData, ConcurrentBag<ILantariaDataItem> outputDataItems)
        {
            if (inputData == null) throw new ArgumentNullException(nameof(inputData));
            var validWaveformDataItems = GetInputWaveformDataItems(inputData.Data).ToList();
            // Without valid waveforms the bag is left untouched.
            if (!validWaveformDataItems.Any()) return;
            // Variables
            var extractionDataEntities = DemodulationProvider.ExtractedDataEntities
                .Where(e => e.IsActive && DataProviderDataEntityControllers[e.Identifier].IsUsed).ToList();
            // Processing
            foreach (var waveformDataItem in validWaveformDataItems)
                try
                {
                    // Demodulation
                    CreateDemodulationWaveformAndSpectrumDataItem(waveformDataItem,
                        out var demodulationWaveformDataItem, out var demodulationSpectrumDataItem);
                    // Null when the waveform entity is inactive or generation failed. Time-domain
                    // extractions are then skipped as well, even though the waveform item itself
                    // is only emitted when it is also used.
                    if (demodulationWaveformDataItem != null)
                    {
                        // Waveform
                        if (DemodulationProvider.Waveform.IsActive &&
                            DataProviderDataEntityControllers[DemodulationProvider.Waveform.Identifier].IsUsed)
                            outputDataItems.Add(demodulationWaveformDataItem);
                        // Time domain extractions
                        foreach (var timeDomainExtractionDataEntity in extractionDataEntities.Where(e =>
                                     e.DomainParameters is TimeDomainParameters))
                            if (timeDomainExtractionDataEntity.IsActive &&
                                DataProviderDataEntityControllers[timeDomainExtractionDataEntity.Identifier].IsUsed &&
                                _timeDomainExtractionSubProcessor.TryCreateDemodulationTimeDomainExtraction(
                                    timeDomainExtractionDataEntity,
                                    demodulationWaveformDataItem, out var timeExtractionDataItem))
                                outputDataItems.Add(timeExtractionDataItem);
                    }

                    // Same rule for the spectrum: frequency-domain extractions run only when a
                    // spectrum item was built, which requires an active spectrum entity.
                    if (demodulationSpectrumDataItem != null)
                    {
                        // Spectrum
                        if (DemodulationProvider.Spectrum.IsActive &&
                            DataProviderDataEntityControllers[DemodulationProvider.Spectrum.Identifier].IsUsed)
                            outputDataItems.Add(demodulationSpectrumDataItem);

                        // Frequency domain extractions
                        foreach (var frequencyDomainExtractionDataEntity in extractionDataEntities.Where(e =>
                                     e.DomainParameters is FrequencyDomainParameters))
                            if (frequencyDomainExtractionDataEntity.IsActive &&
                                DataProviderDataEntityControllers[frequencyDomainExtractionDataEntity.Identifier]
                                    .IsUsed &&
                                _frequencyDomainExtractionSubProcessor.TryCreateDemodulationFrequencyExtraction(
                                    frequencyDomainExtractionDataEntity,
                                    demodulationSpectrumDataItem, out var frequencyExtractionDataItem))
                                outputDataItems.Add(frequencyExtractionDataItem);
                    }
                }
                catch (Exception e)
                {
                    // Catches failures from the sub-processors; items already added for this
                    // waveform remain in the bag and the loop continues with the next waveform.
                    _logger.Error(e, "An internal error occurred, aborting demodulation.");
                }
        }

        public override void Dispose()
        {
            // Errors while disposing are logged and not rethrown.
            try
            {
                _signalProcessing.Dispose();
            }
            catch (Exception e)
            {
                _logger.Error(e, "An error occurred while disposing SP signal processing instance");
            }
        }

        /// <summary>
        /// Runs the filter, envelope and spectrum steps in order, since each consumes the previous
        /// result. Any exception, including the NotSupportedException for an unsupported method, is
        /// logged and both out values are set to null, so the caller skips this waveform.
        /// </summary>
        private void CreateDemodulationWaveformAndSpectrumDataItem(ILantariaWaveformDataItem waveformDataItem,
            out DemodulationWaveformDataItem demodulationWaveformDataItem,
            out DemodulationSpectrumDataItem demodulationSpectrumDataItem)
        {
            _logger.Debug($"Demodulation resulting in waveform/spectrum data item {waveformDataItem.TimeStamp:O}");
            try
            {
                var quality = waveformDataItem.Quality.ToDemodulationDataFlags();
                // Proceed filtering according given cutoff frequencies
                var samplingRate = waveformDataItem.SamplingSettings.Rate;
                // Demodulation works on the filtered values, so the envelope reflects only the
                // band left by the configured cutoffs.
                var filteredValues = FilterValues(DemodulationProvider.CutoffFrequencies, samplingRate,
                    waveformDataItem.AmplitudeValues);
                // Proceed demodulation signal processing
                var envelopeWaveformValues =
                    ComputeEnvelopeWaveform(DemodulationProvider.DemodulationMethod,
                        DemodulationProvider.DemodulationMethodParameters,
                        filteredValues);
                // The spectrum is computed whether or not the spectrum entity is active; that
                // check only decides whether an item is built from it.
                var envelopeSpectrumValues = ComputeEnvelopeSpectrum(envelopeWaveformValues);
                // Creates waveform/spectrum data item
                demodulationWaveformDataItem = DemodulationProvider.Waveform?.IsActive == true
                    ? new DemodulationWaveformDataItem(
                        DemodulationProvider.Waveform,
                        waveformDataItem.TimeStamp,
                        quality,
                        envelopeWaveformValues,
                        DemodulationProvider.Waveform.Sampling,
                        waveformDataItem.IsSpeedAvailable,
                        waveformDataItem.Speed,
                        waveformDataItem.Speed
                    )
                    : null;
                // Take truncates the spectrum to the configured line count and keeps every value
                // if there are fewer; for example, 4096 values with LineCount 1600 keep the first
                // 1600.
                demodulationSpectrumDataItem = DemodulationProvider.Spectrum?.IsActive == true
                    ? new DemodulationSpectrumDataItem(
                        DemodulationProvider.Spectrum,
                        waveformDataItem.TimeStamp,
                        quality,
                        envelopeSpectrumValues.Take(DemodulationProvider.Spectrum.LineCount).ToArray(),
                        DemodulationProvider.Spectrum.Sampling,
                        waveformDataItem.IsSpeedAvailable,
                        waveformDataItem.Speed,
                        waveformDataItem.Speed
                    )
                    : null;
            }
            catch (Exception e)
            {
                _logger.Error(e, "An internal error occurred, aborting generation of demodulation data item.");
                // Out parameters must be assigned on every path, and null tells the caller to skip
                // both outputs.
                demodulationWaveformDataItem = null;
                demodulationSpectrumDataItem = null;
            }
        }

        /// <summary>
        /// Undefined, and MovingRms without MovingRmsParameters, raise NotSupportedException; any
        /// other unlisted value raises ArgumentOutOfRangeException. The caller turns all of these
        /// into null outputs.
        /// </summary>
        private static float[] ComputeEnvelopeWaveform(DemodulationMethod demodulationMethod,
            IDemodulationMethodParameters demodulationMethodParameters,
            float[] values)
        {
            _logger.Debug($"Computing envelope waveform using {demodulationMethod} method for {values.Length} values.");
            return demodulationMethod switch
            {
                DemodulationMethod.Undefined => throw new NotSupportedException(
                    "Unknown demodulation method is not supported."),
                DemodulationMethod.HilbertTransform => SignalProcessing.SignalProcessing.CalculateHilbertTransform(values),
                DemodulationMethod.MovingRms => demodulationMethodParameters is MovingRmsParameters movingRmsParameters
                    ? SignalProcessing.SignalProcessing.CalculateMovingRms(values, movingRmsParameters.WindowSize)
                    : throw new NotSupportedException(
                        "The provided type to compute moving RMS is not supported."),
                _ => throw new ArgumentOutOfRangeException(nameof(demodulationMethod), demodulationMethod, null)
            };
        }

        /// <summary>
        /// Chooses the filter from the two enable flags. Both give a band pass with the high-pass
        /// cutoff as lower edge and the low-pass cutoff as upper edge, and one gives the matching
        /// single-sided filter. Neither returns the input array itself, unfiltered.
        /// </summary>
        private static float[] FilterValues(CutoffFrequenciesParameters cutoffFrequenciesParameters,
            float samplingFrequencyHz, float[] values)
        {
            _logger.Debug(
                $"Processing low/high-pass filter of ({cutoffFrequenciesParameters}) " +
                $"with a {samplingFrequencyHz} Hz sampling frequency for {values.Length} values.");
            if (cutoffFrequenciesParameters.HighPassEnabled && cutoffFrequenciesParameters.LowPassEnabled)
            {
                // Cutoffs are converted to hertz to share units with samplingFrequencyHz; for
                // example, a 500 Hz high-pass with a 10 kHz low-pass becomes a 500 to 10000 Hz
                // band pass.
                var highPassCutoffFrequencyHz = cutoffFrequenciesParameters.HighPassCutOffFrequency
                    .ConvertValueTo(SystemUnitsProvider.Units.Hertz);
                var lowPassCutoffFrequencyHz =
                    cutoffFrequenciesParameters.LowPassCutOffFrequency.ConvertValueTo(SystemUnitsProvider.Units.Hertz);
                return SignalProcessing.SignalProcessing.BandPassButterFilter(FILTER_ORDER,
                    highPassCutoffFrequencyHz, lowPassCutoffFrequencyHz, samplingFrequencyHz, values);
            }

            if (cutoffFrequenciesParameters.HighPassEnabled)
            {
                var highPassCutoffFrequencyHz =
                    cutoffFrequenciesParameters.HighPassCutOffFrequency
                        .ConvertValueTo(SystemUnitsProvider.Units.Hertz);
                return SignalProcessing.SignalProcessing.HighPassButterFilter(FILTER_ORDER,
                    highPassCutoffFrequencyHz, samplingFrequencyHz, values);
            }

            if (cutoffFrequenciesParameters.LowPassEnabled)
            {
                var lowPassCutoffFrequencyHz =
                    cutoffFrequenciesParameters.LowPassCutOffFrequency.ConvertValueTo(SystemUnitsProvider.Units
                        .Hertz);
                return SignalProcessing.SignalProcessing.LowPassButterFilter(FILTER_ORDER,
                    lowPassCutoffFrequencyHz, samplingFrequencyHz, values);
            }

            return values;
        }

        private float[] ComputeEnvelopeSpectrum(float[] envelopeWaveformValues)
        {
            _logger.Debug(
                $"Computing envelope spectrum for wavefor data item containing {envelopeWaveformValues.Length} values.");
            // The result of RemoveDc is what gets transformed; the waveform item is built from
            // envelopeWaveformValues as passed in.
            var dcRemovedEnvelopeWaveformValues = SignalProcessing.SignalProcessing.RemoveDc(envelopeWaveformValues);
            // Uses the instance field, so the spectrum applies the window type chosen in the
            // constructor.
            var spectrumValues = _signalProcessing.ComputeSpectrum(dcRemovedEnvelopeWaveformValues);
            _logger.Debug("Computing envelope spectrum completed.");
            return spectrumValues;
        }
        #endregion
    }
}
