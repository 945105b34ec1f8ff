/*
 * Accumulates incoming spectra into consecutive time windows of the entity's Duration and emits
 * one combined spectrum per window, using the per-line maximum, minimum or average chosen by the
 * entity's Function. The first spectrum sets the window end by aligning its time stamp on
 * Duration. Each Add either folds the spectrum into the open window or, once the window end is
 * reached or passed, returns the finished result and starts the next window. Differences in
 * sampling settings or line count, and bad or uncertain quality within a window, are recorded as
 * flags on the emitted item. A nested calculator holds the running line values and is cleared
 * whenever a window closes.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data.Cm;

namespace LantariaCmPostProcessing
{
    internal class PeakHoldCalculator : IDisposable
    {
        private readonly CmPeakHoldSpectrumDataEntity m_entity;
        /// <summary>
        /// End of the open window; the default DateTime value means no spectrum has been seen yet.
        /// </summary>
        private DateTime m_nextTimeStamp;
        private readonly LinesCalculator m_linesCalculator;

        private CmSamplingSettings m_samplingSettings;
        private DataFlags m_flags;

        public PeakHoldCalculator(CmPeakHoldSpectrumDataEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }
            m_entity = entity;

            switch (m_entity.Function)
            {
                case CmSpectrumFunction.Max:
                    m_linesCalculator = new MaxLinesCalculator();
                    break;
                case CmSpectrumFunction.Min:
                    m_linesCalculator = new MinLinesCalculator();
                    break;
                case CmSpectrumFunction.Avg:
                    m_linesCalculator = new AverageLinesCalculator();
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        public CmSpectrumDataItem Add(ILantariaSpectrumDataItem spectrum)
        {
            var result = default(CmSpectrumDataItem);
            // The window is aligned only while m_nextTimeStamp is still default, which is on the
            // first call; later calls reuse the advanced end.
            if (m_nextTimeStamp.Equals(default(DateTime)))
            {
                InitializeNextTimeStamp(spectrum.TimeStamp);
            }

            // Spectra before the window end are folded in; one exactly on the end is included and
            // also closes the window.
            if (spectrum.TimeStamp.CompareTo(m_nextTimeStamp) < 0)
            {
                UpdateNextDataItem(spectrum);
            }
            else if (spectrum.TimeStamp.CompareTo(m_nextTimeStamp) == 0)
            {
                UpdateNextDataItem(spectrum);
                result = GetResult();
                UpdateNextTimeStamp();
            }
            else
            {
                // A spectrum past the window end closes the current window without being included.
                // The end is then stepped by Duration until it is no earlier than the spectrum, so
                // empty windows in between emit nothing. Example: with end 10:00, Duration one
                // minute and a spectrum at 10:02:30, the window is emitted, the end moves to
                // 10:01, then 10:02, then 10:03, and the spectrum opens that window.
                result = GetResult();
                UpdateNextTimeStamp();
                while (spectrum.TimeStamp.CompareTo(m_nextTimeStamp) > 0)
                {
                    m_nextTimeStamp = m_nextTimeStamp.Add(m_entity.Duration);
                }
                UpdateNextDataItem(spectrum);
            }

            return result;
        }

        public void Dispose()
        {
        }

        private void InitializeNextTimeStamp(DateTime firstTimeStamp)
        {
            m_nextTimeStamp = firstTimeStamp.GetNextAlignedOn(m_entity.Duration);
            ClearData();
        }

        private void UpdateNextTimeStamp()
        {
            m_nextTimeStamp = m_nextTimeStamp.Add(m_entity.Duration);
            ClearData();
        }

        private void UpdateNextDataItem(ILantariaSpectrumDataItem item)
        {
            if (m_samplingSettings == null)
            {
                // The first spectrum of a window fixes the reference sampling settings; a later
                // mismatch only sets a flag, and the spectrum is still combined.
                m_samplingSettings = new CmSamplingSettings(item.SamplingSettings);
            }
            else if (!m_samplingSettings.Equals(item.SamplingSettings))
            {
                m_flags |= DataFlags.SamplingSettingsNotEqualsOnInputData;
            }

            switch (item.Quality)
            {
                case ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaQuality.Bad:
                    m_flags |= DataFlags.BadInputData;
                    break;
                case ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaQuality.Uncertain:
                    m_flags |= DataFlags.UncertainInputData;
                    break;
            }

            // Passed by ref so the calculator can add LineCountNotEqualsOnInputData to the
            // window's flags.
            m_linesCalculator.Add(item.AmplitudeValues, ref m_flags);
        }

        private void ClearData()
        {
            m_linesCalculator.Clear();
            m_samplingSettings = null;
            m_flags = DataFlags.None;
        }

        private CmSpectrumDataItem GetResult()
        {
            // Returns null for a window that received no spectrum; the item carries the window end
            // as its time stamp and no speed.
            return m_samplingSettings == null || !m_linesCalculator.HasData ? null : new CmSpectrumDataItem(m_entity, m_nextTimeStamp, m_linesCalculator.GetLines(), m_samplingSettings, null, m_flags);
        }

        private abstract class LinesCalculator
        {
            protected float[] Result;

            public bool HasData
            {
                get { return Result != null; }
            }

            protected abstract void CalculateLines(float[] lines, int count);

            public void Add(float[] lines, ref DataFlags flags)
            {
                if (Result == null)
                {
                    // The first spectrum of a window is copied as the starting values, so it skips
                    // both the comparison and the length check.
                    InitializeResult(lines);
                    return;
                }

                if (Result.Length != lines.Length)
                {
                    flags |= DataFlags.LineCountNotEqualsOnInputData;
                }

                var count = Math.Min(Result.Length, lines.Length);
                CalculateLines(lines, count);
            }

            public virtual float[] GetLines()
            {
                return Result;
            }

            public virtual void Clear()
            {
                Result = null;
            }

            protected virtual void InitializeResult(float[] lines)
            {
                Result = new float[lines.Length];
                lines.CopyTo(Result, 0);
            }
        }

        private class MaxLinesCalculator : LinesCalculator
        {
            protected override void CalculateLines(float[] lines, int count)
            {
                for (var i = 0; i < count; i++)
                {
                    if (lines[i] > Result[i])
                    {
                        Result[i] = lines[i];
                    }
                }
            }
        }

        private class MinLinesCalculator : LinesCalculator
        {
            protected override void CalculateLines(float[] lines, int count)
            {
                for (var i = 0; i < count; i++)
                {
                    if (lines[i] < Result[i])
                    {
                        Result[i] = lines[i];
                    }
                }
            }
        }

        private class AverageLinesCalculator : LinesCalculator
        {
            /// <summary>
            /// Per-line number of spectra summed, so a shorter input does not dilute lines it did
            /// not supply.
            /// </summary>
            private int[] m_counts;

            public override float[] GetLines()
            {
                var lines = new float[Result.Length];
                for(var i = 0; i < Result.Length; i++)
                {
                    // Example: values 2, 4 and 9 on one line give a sum of 15 over a count of 3,
                    // so 5.
                    lines[i] = Result[i] / m_counts[i];
                }
                return lines;
            }

            public override void Clear()
            {
                base.Clear();
                m_counts = null;
            }

            protected override void InitializeResult(float[] lines)
            {
                base.InitializeResult(lines);
                // Each line starts with a count of one for the copied first spectrum.
                m_counts = Enumerable.Repeat(1, lines.Length).ToArray();
            }

            protected override void CalculateLines(float[] lines, int count)
            {
                for (var i = 0; i < count; i++)
                {
                    Result[i] += lines[i];
                    m_counts[i]++;
                }
            }
        }
    }
}
