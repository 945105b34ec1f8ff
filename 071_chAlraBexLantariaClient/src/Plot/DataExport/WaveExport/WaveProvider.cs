using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using NAudio.Wave;

namespace ch.AlraBex.Lantaria.Client.Plot.DataExport.WaveExport
{
    /// <summary>
    /// Implementation of <see cref="IWaveProvider"/> to provide data to export to a wav file.
    /// </summary>
    /// <seealso cref="IWaveProvider" />
    public class WaveProvider : IWaveProvider
    {
        //--------------------------------------------------------------------
        // c o n s t a n t   f i e l d s

        /// <summary>
        /// The logger associated with this class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(WaveProvider));

        /// <summary>
        /// The minimum range of wave format ( [-1, 1] )
        /// </summary>
        private const float WAV_MIN_RANGE = -1.0f;

        /// <summary>
        /// The maximum range of wave format ( [-1, 1] )
        /// </summary>
        private const float WAV_MAX_RANGE = 1.0f;

        //--------------------------------------------------------------------
        // f i e l d s

        private readonly ILantariaDataReaderWithProgress m_dataReader;
        private readonly float m_minRange;
        private readonly float m_maxRange;

        //--------------------------------------------------------------------
        // p r o p e r t i e s

        /// <summary>
        /// Format of the wave. Deduced from the sampling rate.
        /// </summary>
        public WaveFormat WaveFormat { get; }

        /// <summary>
        /// Counts the samples actually taken from the reader. The export uses it to tell an empty
        /// file from a real one.
        /// </summary>
        public int ProvidedItems { get; private set; }

        //--------------------------------------------------------------------
        // c o n s t r u c t o r s

        public WaveProvider(float samplingRate, ILantariaDataReaderWithProgress dataReader, float minRange, float maxRange)
        {
            m_dataReader = dataReader;
            m_minRange = minRange;
            m_maxRange = maxRange;
            // Mono 32-bit float. Any fractional part of the sampling rate is dropped by the int
            // cast.
            WaveFormat = WaveFormat.CreateIeeeFloatWaveFormat((int)samplingRate, 1);
        }

        //--------------------------------------------------------------------
        // m e t h o d s

        /// <summary>
        /// Fill the specified sample buffer with the desired number of requested bytes.
        /// </summary>
        /// <param name="buffer">Sample buffer</param>
        /// <param name="offset">Offset into sample buffer</param>
        /// <param name="count">The number of bytes requested from the sample buffer</param>
        /// <returns>The number of bytes read from the sample buffer, limited by the remaining amount of samples readable on the data reader</returns>
        public int Read(byte[] buffer, int offset, int count)
        {
            WaveBuffer waveBuffer = new WaveBuffer(buffer);
            // Counts are in bytes and converted to floats. For example, 4096 bytes give 1024
            // samples. Any bytes beyond a multiple of 4 are ignored.
            int samplesCount = count / sizeof(float);
            int result = Read(waveBuffer.FloatBuffer, offset / sizeof(float), samplesCount);
            return result * sizeof(float);
        }

        public int Read(float[] buffer, int offset, int sampleCount)
        {
            for (int i = 0; i < sampleCount; i++)
            {
                if (!m_dataReader.TryRead(out ILantariaDataItem dataItem))
                {
                    // Only the slot at the stop position is zeroed. The returned count tells the
                    // writer to ignore anything after it, and a return of 0 ends the file.
                    buffer[i + offset] = 0;
                    return i; // our buffer should be filled with 0s for unused entries but we return the read item count (https://github.com/naudio/NAudio/blob/master/NAudio.Core/Wave/WaveStreams/WaveFileWriter.cs#L306).
                }

                // The cast assumes the reader yields only waveform point items. Any other kind
                // throws here and fails the export.
                LantariaWaveformPointDataItem waveformPointDataItem = (LantariaWaveformPointDataItem)dataItem;
                buffer[i + offset] = ScaleValue(waveformPointDataItem.Value);
                ProvidedItems++;
            }

            return sampleCount;
        }

        /// <summary>
        /// Scale a value from [minRange, maxRange] to [minWav, maxWav]
        /// </summary>
        private float ScaleValue(float value)
        {
            // if minRange == maxRange => not valid result now
            try
            {
                // Maps linearly from [min, max] to [-1, 1]. For example, with range [0, 10], 5
                // gives 0 and 10 gives 1. Float division by zero does not throw, so equal bounds
                // give infinity or NaN rather than reaching the catch.
                return (2 * (value - m_minRange) / (m_maxRange - m_minRange)) + WAV_MIN_RANGE;
            }
            catch (ArithmeticException ex)
            {
                _logger.Warning(ex, $"value {value}, in range [{WAV_MIN_RANGE}, {WAV_MAX_RANGE}], while initially in range  [{m_minRange}, {m_maxRange}]");
                return 0f;
            }
        }
    }
}
