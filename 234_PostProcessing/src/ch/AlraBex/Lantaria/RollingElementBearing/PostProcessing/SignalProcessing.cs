/*
 * Wraps a signal-processing library for bearing vibration analysis, offering high-pass Butterworth
 * filtering, envelope extraction, DC removal, windowed amplitude spectra and spectral RMS. The
 * static helpers each create library vectors, work on them and free them in finally blocks,
 * converting between float arrays and vectors at the edges. Instances hold one signal object wired
 * as input to one spectrum analyzer. Calls that compute a spectrum write into that shared signal
 * and then update the analyzer under a single lock, and Dispose takes the same lock.
 */
using System;
using JalraVik;
using JalraVik.Units;
using Zalveria.Signal;

namespace ch.AlraBex.Lantaria.RollingElementBearing.PostProcessing
{
    public class SignalProcessing : IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(37106));

        private readonly TSignal _signal;
        private readonly TSpectrumAnalyzer _spectrumAnalyzer;
        private readonly object _spectrumAnalyzerLock = new object();

        /// <summary>
        /// The analyzer's Input is the instance's own signal, so whatever is written into
        /// _signal.Data is exactly what the next Update analyzes. Averaging is off, so each
        /// spectrum reflects only the latest data.
        /// </summary>
        public SignalProcessing(TSignalWindowType windowType)
        {
            _signal = new TSignal
                      {
                          Active = true,
                          Complex = false,
                          Input = null
                      };

            _spectrumAnalyzer = new TSpectrumAnalyzer
                                {
                                    Active = true,
                                    Input = _signal,
                                    Method = TSpectrumMethod.FFT,
                                    Window = windowType,
                                    SpectrumType = TSpectrumType.stFully,
                                    Stats =
                                    {
                                        Averaging = TAveraging.atNone
                                    }
                                };
        }

        public static TVec HighPassButterFilter(int order, double cutoffFrequencyHz, double samplingFrequencyHz, TVec valuesVec)
        {
            // The cutoff is normalised to the Nyquist frequency, e.g. a 500 Hz cutoff at 10000 Hz
            // sampling gives 500 / 5000 = 0.1.
            var shs = samplingFrequencyHz / 2.0;

            TVec coefVec;
            MtxVec.CreateIt(out coefVec);
            TIirState st = new TIirState();
            try
            {
                // The designed coefficients are used to initialise the filter state, which then
                // filters the whole input vector into a fresh output vector.
                Zalveria.Signal.Units.IIRFilters.ButterFilter(order, new[] { cutoffFrequencyHz / shs }, TFilterType.ftHigh, false, coefVec, TIirFrequencyTransform.ftMirror);

                TVec output;
                MtxVec.CreateIt(out output);

                Zalveria.Signal.Units.SignalUtils.IirInitBQ(coefVec, ref st, false);
                Zalveria.Signal.Units.SignalUtils.IirFilter(valuesVec, output, ref st);

                // The caller owns the returned vector and must free it; the float overload does
                // this. The coefficients and filter state are released in finally even when design
                // or filtering throws.
                return output;
            }
            finally
            {
                Zalveria.Signal.Units.SignalUtils.IirFree(ref st);
                MtxVec.FreeIt(ref coefVec);
            }
        }

        public static float[] HighPassButterFilter(int order, double cutoffFrequencyHz, double samplingFrequencyHz, float[] values)
        {
            TVec valuesVec;
            MtxVec.CreateIt(out valuesVec);
            try
            {
                // The array is loaded as real (non-complex) data before being passed to the vector
                // overload.
                valuesVec.SetSingle(false, values);

                TVec outputVec = HighPassButterFilter(order, cutoffFrequencyHz, samplingFrequencyHz, valuesVec);
                try
                {
                    var output = new float[outputVec.Length];
                    outputVec.CopyToArray(ref output);

                    return output;
                }
                finally
                {
                    MtxVec.FreeIt(ref outputVec);
                }
            }
            finally
            {
                MtxVec.FreeIt(ref valuesVec);
            }
        }

        public static float[] CalculateSignalEnvelope(float[] values)
        {
            TVec spectrumVec;
            MtxVec.CreateIt(out spectrumVec);

            try
            {
                spectrumVec.CopyFromArray(values);

                // The Hilbert routine works in place on the vector, and taking absolute values
                // afterwards yields the magnitude that is returned as the envelope.
                Zalveria.Signal.Units.SignalUtils.Hilbert(spectrumVec);

                spectrumVec.Abs();

                var envelopeValues = new float[spectrumVec.Length];
                spectrumVec.CopyToArray(ref envelopeValues);

                return envelopeValues;
            }
            finally
            {
                MtxVec.FreeIt(ref spectrumVec);
            }
        }

        public static float[] RemoveDc(float[] values)
        {
            TVec vec;
            MtxVec.CreateIt(out vec);
            try
            {
                vec.SetSingle(false, values);
                Zalveria.Signal.Units.SignalUtils.RemoveDC(vec);
                var output = new float[vec.Length];
                vec.CopyToArray(ref output);

                return output;
            }
            finally
            {
                MtxVec.FreeIt(ref vec);
            }
        }

        public float[] ComputeSpectrum(TVec values)
        {
            // The lock serialises writes to the shared signal and the analyzer update, so
            // concurrent callers cannot overwrite each other's input before it is analysed.
            lock (_spectrumAnalyzerLock)
            {
                _signal.Data.Copy(values);
                return GetSpectrumValuesFromAnalyzer();
            }
        }

        public float[] ComputeSpectrum(float[] values)
        {
            lock (_spectrumAnalyzerLock)
            {
                _signal.Data.SetSingle(false, values);
                return GetSpectrumValuesFromAnalyzer();
            }
        }

        /// <summary>
        /// For a given window type and signal length calculate the correction factor
        /// required to transform the amplitude spectrum (real) to the energy spectrum (closer to power spectrum)
        /// </summary>
        public static float ComputeAmplitudeToEnergyCorrectionFactor(TSignalWindowType windowType, int windowSize)
        {
            TVec indexVec = null;
            TVec vec = new TVec();
            try
            {
                vec.Length = windowSize;
                // A ramp with offset 1 and step 0 fills the vector with ones, so the window call
                // returns the bare window weights.
                vec.Ramp(1, 0);

                if (windowType == TSignalWindowType.swtHanning)
                {
                    indexVec = Zalveria.Signal.Units.SignalUtils.Hanning(vec, TSignalWindowMode.swmPeriodic, 0, vec.Length);
                }
                else
                {
                    // Only the Hanning window is handled; any other window type fails here.
                    throw new NotSupportedException(StringTable.Get(36866));
                }

                // The factor equals sqrt(N / sum of squares) * sum / N. For a standard periodic
                // Hann window, sum is N/2 and the sum of squares is 3N/8, giving about 0.816.
                var coherentGain = indexVec.Length / indexVec.Sum();
                return (float)(Math.Sqrt(indexVec.Length / indexVec.SumOfSquares()) / coherentGain);
            }
            finally
            {
                if (indexVec != null) MtxVec.FreeIt(ref indexVec);
            }
        }

        /// <summary>
        /// For a given range of spectrum lines calculate the rms corresponding to that range.
        /// </summary>
        /// <param name="minIndex">The starting index (1-based index of samples)</param>
        /// <param name="maxIndex">The ending index (1-based index of samples)</param>
        public static float GetRmsOfSpectrumLines(TVec amplitudeValuesVec, int minIndex, int maxIndex)
        {
            // The range is inclusive, so the line count is maxIndex - minIndex + 1; for example, 3
            // to 7 covers 5 lines.
            return (float)Zalveria.Signal.Units.SignalUtils.RmsOfSpectrum(amplitudeValuesVec, TSpectrumType.stFully, false, minIndex, maxIndex - minIndex + 1);
        }

        public void Dispose()
        {
            // Taking the spectrum lock means disposal cannot run during a spectrum computation.
            // The analyzer is released before the signal it reads from, and any failure is logged
            // rather than thrown.
            lock (_spectrumAnalyzerLock)
            {
                try
                {
                    _spectrumAnalyzer.Dispose();
                    _signal.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, StringTable.Get(36921));
                }
            }
        }

        private float[] GetSpectrumValuesFromAnalyzer()
        {
            // A pipe state other than OK means the analyzer produced no valid spectrum, so an
            // exception is thrown instead of returning stale amplitudes.
            if (_spectrumAnalyzer.Update() != TPipeState.psOk)
            {
                throw new Exception(StringTable.Get(37072));
            }

            // The returned array is a copy, so the analyzer's buffer can be overwritten by the
            // next call without affecting earlier results.
            var output = new float[_spectrumAnalyzer.Amplt.Length];
            _spectrumAnalyzer.Amplt.CopyToArray(ref output);

            return output;
        }
    }
}
