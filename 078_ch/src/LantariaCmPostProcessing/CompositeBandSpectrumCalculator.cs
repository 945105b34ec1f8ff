/*
 * Builds one composite spectrum from a building block. For each band it takes either the strongest
 * or the weakest band-peak cell across that band's spectra and copies the cell's amplitudes into a
 * shared line array, starting at the cell's start index. Each band's flags are OR-ed into the
 * result, and a band with metrics but no chosen cell adds a missing-data flag.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data.Cm;

namespace LantariaCmPostProcessing
{
    internal class CompositeBandSpectrumCalculator : IDisposable
    {
        private readonly CmCompositeBandSpectrumDataEntity m_entity;

        public CompositeBandSpectrumCalculator(CmCompositeBandSpectrumDataEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }
            m_entity = entity;
        }

        public CmSpectrumDataItem Calculate(CmSpectrumBuildingBlock data)
        {
            // Lines not covered by any chosen cell stay 0. The array length is the block's
            // LineCount, which ExtractComplementaryData sets.
            var lines = new float[data.LineCount];

            var flags = DataFlags.None;

            foreach (var bandHeader in data.BandHeaders)
            {
                var brpm = data.CalculateBandPeakMetrics(bandHeader);
                if (brpm == null)
                {
                    continue;
                }

                flags |= brpm.DataFlags;

                CmBandPeakDataCell bandPeak;
                // Only Max and Min are handled; any other function, Avg included, throws on the
                // first band that yields metrics.
                switch (m_entity.Function)
                {
                    case CmSpectrumFunction.Max:
                        bandPeak = brpm.BandPeakMax;
                        break;
                    case CmSpectrumFunction.Min:
                        bandPeak = brpm.BandPeakMin;
                        break;
                    default:
                        throw new NotSupportedException();
                }

                if (bandPeak != null)
                {
                    for (var i = 0; i < bandPeak.Amplitudes.Length; i++)
                    {
                        // Where ranges overlap, later bands overwrite earlier ones; a cell whose
                        // StartIndex plus its amplitude count exceeds LineCount throws
                        // IndexOutOfRangeException.
                        lines[i + bandPeak.StartIndex] = bandPeak.Amplitudes[i];
                    }
                }
                else
                {
                    flags |= DataFlags.MissingInputData;
                }
            }

            return new CmSpectrumDataItem(m_entity, data.TimeStamp, lines, new CmSamplingSettings(data.SamplingSettings), data.Speed, flags);
        }

        public void Dispose()
        {
        }
    }
}
