/*
 * Collects band-peak cells into a fixed grid indexed by band and spectrum, together with the
 * sampling settings, speed and line count taken from an input spectrum, and derives per-band
 * maximum, minimum and average peak metrics. Callers size the block in the constructor, add cells
 * with AddDataCell and record complementary data with ExtractComplementaryData. They may then
 * compare later inputs with CheckConsistencyOfComplimentaryData, which needs SamplingSettings
 * already set. Both header lists grow with every added cell, and the metrics walk those lists to
 * look cells up in the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data.Cm;

namespace LantariaCmPostProcessing
{
    internal class CmSpectrumBuildingBlock
    {
        /// <summary>
        /// Indexed as [band header Index, spectrum header Index]; slots never filled stay null, and
        /// CalculateBandPeakMetrics reports them as missing input data.
        /// </summary>
        private readonly CmBandPeakDataCell[,] m_cells;

        public int LineCount { get; private set; }
        public DataFlags SpectraDataFlags { get; set; }
        public IEnumerable<CmBandHeader> BandHeaders { get { return m_bandHeaders; } }
        public IEnumerable<CmSpectrumHeader> SpectrumHeaders { get { return m_spectrumHeaders; } }
        public DateTime TimeStamp { get; private set; }
        public ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.ISamplingSettings SamplingSettings { get; private set; }
        public float? Speed { get; private set; }

        public bool HasComplimentaryData
        {
            get
            {
                return SamplingSettings != null;
            }
        }

        public bool HasData
        {
            get
            {
                // Each AddDataCell call adds one entry to both lists, so the two counts are always
                // equal and HasData needs at least one added cell plus complementary data.
                return HasComplimentaryData && (m_bandHeaders.Count > 0) && (m_spectrumHeaders.Count > 0);
            }
        }

        private readonly List<CmBandHeader> m_bandHeaders = new List<CmBandHeader>();
        private readonly List<CmSpectrumHeader> m_spectrumHeaders = new List<CmSpectrumHeader>();

        public CmSpectrumBuildingBlock(DateTime timeStamp, int bandCount, int spectraCount)
        {
            TimeStamp = timeStamp;
            // Dimensions are fixed here: AddDataCell with an index outside bandCount or
            // spectraCount throws, while GetDataCell returns null for the same index.
            m_cells = new CmBandPeakDataCell[bandCount, spectraCount];
        }

        public CmBandPeakDataCell GetDataCell(CmBandHeader bandHeader, CmSpectrumHeader spectrumHeader)
        {
            try
            {
                // An index outside the grid, negative ones included, is turned into null, the same
                // result as an empty slot.
                return m_cells[bandHeader.Index, spectrumHeader.Index];
            }
            catch (IndexOutOfRangeException)
            {
                return null;
            }
        }

        public void AddDataCell(CmBandPeakDataCell cell, CmBandHeader bandHeader, CmSpectrumHeader spectrumHeader)
        {
            // Headers are appended on every call without a duplicate check, so a header used for
            // several cells is listed, and enumerated, that many times.
            m_cells[bandHeader.Index, spectrumHeader.Index] = cell;
            m_bandHeaders.Add(bandHeader);
            m_spectrumHeaders.Add(spectrumHeader);
        }

        public void ExtractComplementaryData(ILantariaSpectrumDataItem spectrum)
        {
            SamplingSettings = spectrum.SamplingSettings;
            // Speed is kept null when the input does not report it.
            Speed = spectrum.IsSpeedAvailable ? spectrum.Speed : null;
            LineCount = spectrum.LinesCount;
        }

        public bool CheckConsistencyOfComplimentaryData(ILantariaSpectrumDataItem inputSpectrum, bool updateDataFlags)
        {
            var result = true;

            var flags = DataFlags.None;
            // If ExtractComplementaryData has not run, SamplingSettings is null and this call
            // throws NullReferenceException.
            if (!SamplingSettings.Equals(inputSpectrum.SamplingSettings))
            {
                flags |= DataFlags.SamplingSettingsNotEqualsOnInputData;
            }

            // A nullable comparison: an unavailable input speed is compared as null.
            if (Speed != (inputSpectrum.IsSpeedAvailable ? inputSpectrum.Speed : null))
            {
                flags |= DataFlags.SpeedNotEqualsOnInputData;
            }

            if (LineCount != inputSpectrum.LinesCount)
            {
                flags |= DataFlags.LineCountNotEqualsOnInputData;
            }

            // Example: a differing line count alone sets LineCountNotEqualsOnInputData and returns
            // false; with updateDataFlags false the mismatch is only reported and SpectraDataFlags
            // is left unchanged.
            if (flags != DataFlags.None)
            {
                if (updateDataFlags)
                {
                    SpectraDataFlags |= flags;
                }
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Find maximum and minimum band peak
        /// </summary>
        public CmBandPeakMetrics CalculateBandPeakMetrics(CmBandHeader bandHeader)
        {
            // A null header, for example from the CmBand overload when no header matches, yields
            // null rather than empty metrics.
            if (bandHeader != null)
            {
                var result = new CmBandPeakMetrics();
                result.DataFlags |= bandHeader.DataFlags;

                var spectraCount = 0;
                var averageSpectraSum = 0.0f;

                foreach (var spectrumHeader in SpectrumHeaders)
                {
                    var cell = GetDataCell(bandHeader, spectrumHeader);
                    if (cell == null)
                    {
                        result.DataFlags |= DataFlags.MissingInputData;
                        continue;
                    }

                    // Strict comparisons keep the first cell found on ties, in SpectrumHeaders
                    // order.
                    if ((result.BandPeakMax == null) || (cell.BandPeakAmplitude > result.BandPeakMax.BandPeakAmplitude))
                    {
                        result.BandPeakMax = cell;
                    }

                    if ((result.BandPeakMin == null) || (cell.BandPeakAmplitude < result.BandPeakMin.BandPeakAmplitude))
                    {
                        result.BandPeakMin = cell;
                    }

                    spectraCount += 1;
                    averageSpectraSum += cell.BandPeakAmplitude;
                }

                // Example: amplitudes 2 and 4 plus one empty slot give an average of 3 and a
                // MissingInputData flag; with no cells found the average is 0 and both peaks stay
                // null.
                result.BandPeakAverage = spectraCount == 0 ? 0.0f : averageSpectraSum / spectraCount;
                return result;
            }

            return null;
        }

        public CmBandPeakMetrics CalculateBandPeakMetrics(CmBand band)
        {
            // Uses the first header whose band equals the argument, or null when none matches.
            var bandHeader = BandHeaders.FirstOrDefault(b => b.Band.Equals(band));
            return CalculateBandPeakMetrics(bandHeader);
        }
    }

    internal class CmBandPeakDataCell
    {
        public float BandPeakAmplitude { get; set; }
        public float BandPeakFrequency { get; set; }
        public int DominantBasketId { get; set; }
        public ILantariaDataEntityIdentifier BandPeakEntityIdentifier { get; set; }
        public float[] Amplitudes { get; set; }
        /// <summary>
        /// Position in the full line array where Amplitudes begin; CompositeBandSpectrumCalculator
        /// uses it when placing the cell.
        /// </summary>
        public int StartIndex { get; set; }
    }

    internal class CmBandHeader
    {
        public int Index { get; }
        public DataFlags DataFlags { get; }
        public CmBand Band { get; }

        public CmBandHeader(int index, DataFlags dataFlags, CmBand band)
        {
            Index = index;
            DataFlags = dataFlags;
            Band = band;
        }
    }

    internal class CmSpectrumHeader
    {
        public int Index { get; set; }
    }

    internal class CmBandPeakMetrics
    {
        public CmBandPeakDataCell BandPeakMax { get; set; }
        public CmBandPeakDataCell BandPeakMin { get; set; }
        /// <summary>
        /// Mean BandPeakAmplitude over the cells found for the band, or 0 when none are found.
        /// </summary>
        public float BandPeakAverage { get; set; }
        public DataFlags DataFlags { get; set; }

        public CmBandPeakMetrics()
        {
            DataFlags = DataFlags.None;
        }
    }
}
