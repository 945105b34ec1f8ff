/*
 * Turns one spectrum building block into band-peak outputs for a single configured band
 * extraction. PerformProcessing asks the building block for the peak metrics of the extraction's
 * band. Depending on the extraction's function, it then appends either a peak frequency line plus
 * a dominant basket scalar, or one average scalar, to the caller's list. OutputCount gives the
 * most items one call can append, and the owning controller sums it to size its output list.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using LantariaCmPostProcessing;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Cm;

namespace ch.AlraBex.Lantaria.Cm.PostProcessing.BandAggregationExtraction
{
    internal class CmBandAggregationExtractionController : IDisposable
    {
        private readonly CmBandAggregationExtraction m_extraction;

        /// <summary>
        /// This is an upper bound per call: Max and Min yield a frequency line and a dominant
        /// basket scalar, while Avg yields one average scalar. Any other function throws
        /// NotSupportedException, as PerformProcessing does.
        /// </summary>
        public int OutputCount
        {
            get
            {
                switch (m_extraction.Function)
                {
                    case CmSpectrumFunction.Max:
                    case CmSpectrumFunction.Min:
                        return 2;

                    case CmSpectrumFunction.Avg:
                        return 1;
                }

                throw new NotSupportedException();
            }
        }

        public CmBand Band => m_extraction.Band;

        public CmBandAggregationExtractionController(CmBandAggregationExtraction extraction)
        {
            if (extraction == null)
            {
                throw new ArgumentNullException(nameof(extraction));
            }

            m_extraction = extraction;
        }

        public void PerformProcessing(CmSpectrumBuildingBlock calculationData, List<ILantariaDataItem> outputDataItems)
        {
            var bandPeakMetrics = calculationData.CalculateBandPeakMetrics(m_extraction.Band);
            // Null metrics mean no output for this spectrum, so a call may append fewer items than
            // OutputCount.
            if (bandPeakMetrics != null)
            {
                switch (m_extraction.Function)
                {
                    case CmSpectrumFunction.Max:
                    case CmSpectrumFunction.Min:
                        {
                            // Min and Max share one path and differ only in which peak is picked;
                            // a null peak also appends nothing.
                            var bandPeak = (m_extraction.Function == CmSpectrumFunction.Max)
                                ? bandPeakMetrics.BandPeakMax
                                : bandPeakMetrics.BandPeakMin;
                            if (bandPeak != null)
                            {
                                // Both items carry the building block's time stamp and speed and
                                // the metrics' data flags, so the post-processing groups them into
                                // the same consumed data.
                                var bandPeakAmplitudes = new CmFrequencyLineDataItem(m_extraction.AggregatedFrequencyLineDataEntity, calculationData.TimeStamp, new LantariaFrequencyLineValue(bandPeak.BandPeakAmplitude, bandPeak.BandPeakFrequency), bandPeakMetrics.DataFlags, calculationData.Speed);
                                var bandPeakDominantBasketId = new CmScalarDataItem(m_extraction.DominantBasketScalarDataEntity, calculationData.TimeStamp, bandPeakMetrics.DataFlags, bandPeak.DominantBasketId, calculationData.Speed);
                                outputDataItems.Add(bandPeakAmplitudes);
                                outputDataItems.Add(bandPeakDominantBasketId);
                            }
                            break;
                        }
                    case CmSpectrumFunction.Avg:
                        {
                            var bandSpectrumAverage = new CmScalarDataItem(m_extraction.AggregatedScalarDataEntity, calculationData.TimeStamp, bandPeakMetrics.DataFlags, bandPeakMetrics.BandPeakAverage, calculationData.Speed);
                            outputDataItems.Add(bandSpectrumAverage);
                            break;
                        }

                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Holds no resources; the body is empty so the owning controller can dispose every
        /// extraction controller uniformly.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
