/*
 * Computes a crest factor, the peak absolute amplitude divided by the RMS, for each valid input
 * waveform and each active, in-use crest factor entity. It adds one scalar item per pair to the
 * shared output bag. ProcessDataItems selects the waveforms and entities, then calls
 * CreateCrestFactorExtraction for every pair. That method fills a temporary MtxVec vector,
 * computes both statistics and frees the vector before building the result. A failure on one
 * waveform is logged and skips its remaining entities, while later waveforms are still processed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Demodulation.Data;
using JalraVik;
using JalraVik.Units;

namespace ch.AlraBex.Lantaria.Demodulation.PostProcessing
{
    public class CrestFactorProcessor : DemodulationProcessor
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CrestFactorProcessor));

        #endregion

        #region Properties

        public override IEnumerable<IDataEntity> ProvidedEntities { get; }

        #endregion

        #region Constructors

        public CrestFactorProcessor(IDemodulationProvider demodulationProvider) : base(demodulationProvider)
        {
            // Snapshot taken once at construction and filtered on IsActive only; ProcessDataItems
            // additionally checks each entity's controller IsUsed flag on every call.
            ProvidedEntities = demodulationProvider
                .ConditionIndicatorDataEntities
                .OfType<DemodulationCrestFactorDataEntity>()
                .Where(e => e.IsActive)
                .ToList();
        }

        #endregion

        #region Methods

        public override void ProcessDataItems(IConsumedData inputData, ConcurrentBag<ILantariaDataItem> outputDataItems)
        {
            if (inputData == null) throw new ArgumentNullException(nameof(inputData));
            var validWaveformDataItems = GetInputWaveformDataItems(inputData.Data).ToList();
            // With no valid waveforms nothing is added to the output bag.
            if (!validWaveformDataItems.Any()) return;
            // Variables
            var crestFactorExtractionDataEntities = DemodulationProvider.ConditionIndicatorDataEntities
                .OfType<DemodulationCrestFactorDataEntity>()
                .Where(e => e.IsActive && DataProviderDataEntityControllers[e.Identifier].IsUsed).ToList();
            // Processing
            foreach (var waveformDataItem in validWaveformDataItems)
                try
                {
                    // Extraction
                    foreach (var crestFactorExtractionDataEntity in crestFactorExtractionDataEntities)
                    {
                        var extraction = CreateCrestFactorExtraction(crestFactorExtractionDataEntity, waveformDataItem);
                        outputDataItems.Add(extraction);
                    }
                }
                catch (Exception e)
                {
                    // The try wraps the whole inner loop, so an exception abandons the remaining
                    // entities for this waveform only; items already added to the bag stay there
                    // and the next waveform is processed.
                    _logger.Error(e, "An internal error occurred, aborting crest factor extraction.");
                }
        }

        /// <summary>
        /// Empty because the only unmanaged vector is created and freed inside each crest factor
        /// computation.
        /// </summary>
        public override void Dispose()
        {
        }

        private DemodulationScalarDataItem CreateCrestFactorExtraction(
            DemodulationCrestFactorDataEntity crestFactorDataEntity,
            ILantariaWaveformDataItem waveformDataItem)
        {
            _logger.Debug($"Computing crest factor for waveform data item {waveformDataItem.TimeStamp:O}");
            var quality = waveformDataItem.Quality.ToDemodulationDataFlags();
            double absMax;
            double rms;
            // The vector is released in the finally block below, so it is freed whether the
            // computation succeeds or throws.
            MtxVec.CreateIt(out var vector);
            try
            {
                vector.SetSingle(false, waveformDataItem.AmplitudeValues);
                // Taking absolute values before Max makes negative peaks count: for {0, 0, 0, -2}
                // absMax is 2 and RMS is sqrt(4/4) = 1, giving a crest factor of 2; the sign does
                // not change the RMS.
                vector.Abs();
                absMax = vector.Max();
                rms = vector.RMS();
            }
            catch (Exception e)
            {
                _logger.Error(e, "Crest factor computation failed.");
                // Rethrown so the caller's catch also logs it and skips the rest of this
                // waveform's entities.
                throw;
            }
            finally
            {
                MtxVec.FreeIt(ref vector);
            }

            // Double division does not throw here: a zero RMS yields Infinity or NaN, which is
            // then stored as a float.
            var crestFactorValue = (float) (absMax / rms);
            return new DemodulationScalarDataItem(
                crestFactorDataEntity,
                waveformDataItem.TimeStamp,
                crestFactorValue,
                quality,
                waveformDataItem.IsSpeedAvailable ? waveformDataItem.Speed : null);
        }

        #endregion
    }
}
