/*
 * Gathers signal-processing helpers: correlation and linear regression between gap and flux
 * values, Butterworth filters, integration, a Hilbert envelope, moving RMS, DC removal, a window
 * correction factor and peak lookups. Most float-array overloads copy their input into JalraVik
 * vectors, call the vector versions and copy the results back into new arrays. Each instance owns
 * one TSignal feeding one TSpectrumAnalyzer. ComputeSpectrum and ComputeTHDFromWaveform load data
 * into that shared pipeline under a single lock, so concurrent calls on one instance run one after
 * another. Dispose takes the same lock before it releases both objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalveria.Signal.Units;
using NLog;

namespace ch.AlraBex.Lantaria.SignalProcessing
{
    public partial class SignalProcessing : IDisposable
    {
        /// <summary>
        /// Harmonic count handed to the analyzer's peak search when computing THD.
        /// </summary>
        private const int NUMBER_OF_HARMONIC_TO_LOOK_FOR = 20;
        private readonly Zalveria.Signal.TSignal _signal;
        private readonly Zalveria.Signal.TSpectrumAnalyzer _spectrumAnalyzer;
        /// <summary>
        /// Guards _signal and _spectrumAnalyzer, which every spectrum or THD computation overwrites
        /// and then reads back.
        /// </summary>
        private readonly Object _spectrumAnalyzerLock = new Object();
        private static readonly Logger _logger = LoggerProvider.GetLogger("LANTARIA.CommonLogic.SignalProcessing.SignalProcessing");

        public SignalProcessing(Zalveria.Signal.TSignalWindowType windowType)
        {
            // The analyzer's Input is this signal, so data written into _signal.Data is what the
            // next Update analyzes.
            _signal = new Zalveria.Signal.TSignal
            {
                Active = true,
                Complex = false,
                Input = null
            };

            // Configured once for an FFT amplitude spectrum with linear averaging; only the window
            // type varies per instance.
            _spectrumAnalyzer = new Zalveria.Signal.TSpectrumAnalyzer
            {
                Active = true,
                Input = _signal,
                Method = Zalveria.Signal.TSpectrumMethod.smFFT,
                Window = windowType,
                SpectrumType = Zalveria.Signal.TSpectrumType.spAmplitude,
                Stats = { Averaging = Zalveria.Signal.TAveraging.averLinear }
            };
        }

        public static double ComputeCorrelationCoefficient(double[] gapValues, double[] fluxValues)
        {
            // Pearson correlation of the two arrays paired by index, ranging from -1 to 1.
            return MathNet.Numerics.Statistics.Correlation.Pearson(gapValues, fluxValues);
        }

        public static Tuple<double, double> ComputeLinearRegression(double[] gapValues, double[] fluxValues)
        {
            // MathNet returns the pair as (intercept, slope), which ComputeCorrelationDistance
            // unpacks as offset and slope.
            return MathNet.Numerics.LinearRegression.SimpleRegression.Fit(gapValues, fluxValues);
        }

        /// <summary>
        /// Fits flux against gap, then returns the sample whose flux lies farthest from the fitted
        /// line, together with its pole and angle. All four arrays are read at the same index, so
        /// poleValues and angleValues need at least gapValues.Length entries.
        /// </summary>
        public static (double AnomalyValue, float AnomalyAngle, Int32 AnomalyPole) ComputeCorrelationDistance(double[] gapValues, double[] fluxValues, Int32[] poleValues, float[] angleValues)
        {
            (double offset, double slope) = ComputeLinearRegression(gapValues, fluxValues);
            double anomalyValue = 0;
            Int32 anomalyPole = -1;
            float anomalyAngle = 0;
            for (int i = 0; i < gapValues.Length; i++)
            {
                // Example: an offset of 1, a slope of 2 and a gap of 3 give an expected flux of 7;
                // a measured flux of 9 leaves an anomaly of 2.
                double interpolationValue = (offset + (gapValues[i] * slope));
                double anomaly = fluxValues[i] - interpolationValue;
                // The strict comparison keeps the first sample on ties. If every residual is zero,
                // the result stays at value 0, angle 0 and pole -1.
                if (Math.Abs(anomaly) > Math.Abs(anomalyValue))
                {
                    anomalyValue = anomaly;
                    anomalyPole = poleValues[i];
                    anomalyAngle = angleValues[i];
                }
            }

            return (AnomalyValue: anomalyValue,
                AnomalyAngle: anomalyAngle,
                AnomalyPole: anomalyPole);
        }

        public static JalraVik.TVec HighPassButterFilter(int order, double cutoffFrequencyHz, double samplingFrequencyHz, JalraVik.TVec valuesVec)
        {
            // Cutoffs are normalized to the Nyquist frequency; 100 Hz at 1000 Hz sampling gives
            // 100 / 500 = 0.2.
            double nyquist = 0.5 * samplingFrequencyHz;
            double[] cutoffFrequencies = new[] { cutoffFrequencyHz / nyquist };
            return ButterFilter(order, cutoffFrequencies, Zalveria.Signal.TFilterType.ftHighpass, valuesVec);
        }

        public static JalraVik.TVec LowPassButterFilter(int order, double cutoffFrequencyHz, double samplingFrequencyHz, JalraVik.TVec valuesVec)
        {
            double nyquist = 0.5 * samplingFrequencyHz;
            double[] cutoffFrequencies = new[] { cutoffFrequencyHz / nyquist };
            return ButterFilter(order, cutoffFrequencies, Zalveria.Signal.TFilterType.ftLowpass, valuesVec);
        }

        public static JalraVik.TVec BandPassButterFilter(int order, double highPassCutoffFrequencyHz, double lowPassCutoffFrequencyHz, double samplingFrequencyHz, JalraVik.TVec valuesVec)
        {
            double nyquist = 0.5 * samplingFrequencyHz;
            // The high-pass cutoff forms the lower band edge and the low-pass cutoff the upper; 50
            // Hz and 200 Hz at 1000 Hz sampling give 0.1 and 0.4.
            double[] cutoffFrequencies = new[] { highPassCutoffFrequencyHz / nyquist, lowPassCutoffFrequencyHz / nyquist };
            return ButterFilter(order, cutoffFrequencies, Zalveria.Signal.TFilterType.ftBandpass, valuesVec);
        }

        public static float[] Integrate(float[] values, float samplingFrequencyHz)
        {
            JalraVik.Units.MtxVec.CreateIt(out JalraVik.TVec valuesVec);
            JalraVik.Units.MtxVec.CreateIt(out JalraVik.TVec integrated);
            try
            {
                valuesVec.SetSingle(false, values);
                // Both real start states are seeded with the first sample, so values must hold at
                // least one element; the step passed is the sample period, 0.001 s at 1000 Hz.
                Zalveria.Signal.TIntegrateState integrateState = new Zalveria.Signal.TIntegrateState()
                {
                    StartI1 = 0,
                    StartI2 = 0,
                    StartR1 = values[0],
                    StartR2 = values[0]
                };
                SignalUtils.Integrate(valuesVec, integrated, ref integrateState, 1.0f / samplingFrequencyHz);
                float[] result = new float[integrated.Length];
                integrated.CopyToArray(ref result);
                return result;
            }
            finally
            {
                // Both vectors are freed in finally, also when integration throws, since only the
                // copied float array leaves the method.
                JalraVik.Units.MtxVec.FreeIt(ref valuesVec);
                JalraVik.Units.MtxVec.FreeIt(ref integrated);
            }
        }

        public static float[] HighPassButterFilter(int order, double cutoffFrequencyHz, double samplingFrequencyHz, float[] values)
        {
            JalraVik.Units.MtxVec.CreateIt(out JalraVik.TVec valuesVec);
            try
            {
                valuesVec.SetSingle(false, values);
                // The vector returned by the filter is a new one owned here, and it is freed after
                // its values are copied out.
                JalraVik.TVec result = HighPassButterFilter(order, cutoffFrequencyHz, samplingFrequencyHz, valuesVec);
                try
                {
                    float[] highpass = new float[result.Length];
                    result.CopyToArray(ref highpass);
                    return highpass;
                }
                finally
                {
                    JalraVik.Units.MtxVec.FreeIt(ref result);
                }
            }
            finally
            {
                JalraVik.Units.MtxVec.FreeIt(ref valuesVec);
            }
        }

        public static float[] LowPassButterFilter(int order, double cutoffFrequencyHz, double samplingFrequencyHz, float[] values)
        {
            JalraVik.Units.MtxVec.CreateIt(out JalraVik.TVec valuesVec);
            try
            {
                valuesVec.SetSingle(false, values);
                JalraVik.TVec result = LowPassButterFilter(order, cutoffFrequencyHz, samplingFrequencyHz, valuesVec);
                try
                {
                    float[] lowpass = new float[result.Length];
                    result.CopyToArray(ref lowpass);
                    return lowpass;
                }
                finally
                {
                    JalraVik.Units.MtxVec.FreeIt(ref result);
                }
            }
            finally
            {
                JalraVik.Units.MtxVec.FreeIt(ref valuesVec);
            }
        }

        public static float[] BandPassButterFilter(int order, double highPassCutoffFrequencyHz, double lowPassCutoffFrequencyHz, double samplingFrequencyHz, float[] values)
        {
            JalraVik.TVec valuesVec = new JalraVik.TVec();
            valuesVec.SetSingle(false, values);
            // The band-pass result is a new vector created by ButterFilter, and it is freed here
            // once its values are copied.
            JalraVik.TVec result = BandPassButterFilter(order, highPassCutoffFrequencyHz, lowPassCutoffFrequencyHz, samplingFrequencyHz, valuesVec);
            try
            {
                float[] lowpass = new float[result.Length];
                result.CopyToArray(ref lowpass);
                return lowpass;
            }
            finally
            {
                JalraVik.Units.MtxVec.FreeIt(ref result);
            }
        }

        public static float[] CalculateHilbertTransform(float[] values)
        {
            JalraVik.Units.MtxVec.CreateIt(out JalraVik.TVec valuesVec);

            try
            {
                valuesVec.CopyFromArray(values);

                // The transform acts on valuesVec; the absolute values read back from it give the
                // envelope magnitude that is copied out.
                SignalUtils.Hilbert(valuesVec);
                valuesVec.Abs();

                float[] hilbert = new float[valuesVec.Length];
                valuesVec.CopyToArray(ref hilbert);
                return hilbert;
            }
            finally
            {
                JalraVik.Units.MtxVec.FreeIt(ref valuesVec);
            }
        }

        /// <summary>
        /// Keeps a running sum of squares over the last windowSize samples, adding each new square
        /// and removing the one that leaves the window. The sum is always divided by windowSize, so
        /// the first outputs are scaled as for a full window. With a window of 2 and inputs 3, 4,
        /// 0, the outputs are sqrt(9/2)≈2.12, sqrt(25/2)≈3.54 and sqrt(16/2)≈2.83.
        /// </summary>
        public static float[] CalculateMovingRms(IReadOnlyList<float> inputValues, Int32 windowSize)
        {
            Queue<double> rmsValues = new Queue<double>(windowSize);
            double rms = 0.0;
            float[] result = new float[inputValues.Count];
            for (int i = 0; i < inputValues.Count; i++)
            {
                double value = inputValues[i];

                rmsValues.Enqueue(value);
                rms += (value * value);

                if (rmsValues.Count > windowSize)
                {
                    double oldValue = rmsValues.Dequeue();
                    rms -= (oldValue * oldValue);
                }
                result[i] = (float)Math.Sqrt(rms / windowSize);
            }

            return result;
        }

        public static float[] RemoveDc(float[] values, int? revolutionSize = null)
        {
            // Mean value of last signal revolution is considered as DC value
            revolutionSize ??= values.Length;
            // Example: values 1, 2, 3, 5 with a revolutionSize of 2 average the last two to 4,
            // giving -3, -2, -1, 1 after subtraction. Without a size the whole array is averaged.
            float dc = values.Skip(values.Length - revolutionSize.Value).AsQueryable().Average();

            // Substract DC to waveform
            float[] noDcValues = new float[values.Length];
            unsafe
            {
                // Pointers into both pinned arrays walk in step, subtracting the same DC value
                // from each sample.
                fixed (float* pSourceWaveform = &values[0])
                fixed (float* pResultWaveform = &noDcValues[0])
                {
                    float* pOriginal = pSourceWaveform;
                    float* pResult = pResultWaveform;
                    for (int i = 0; i < values.Length; i++, pOriginal++, pResult++)
                    {
                        *pResult = *pOriginal - dc;
                    }
                }
            }
            return noDcValues;
        }

        public float[] ComputeSpectrum(JalraVik.TVec values)
        {
            lock (_spectrumAnalyzerLock)
            {
                // Data is written and analyzed within one lock, so another thread cannot replace
                // it between loading and Update.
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

        public double ComputeTHDFromWaveform(float[] values, float samplingFrequencyHz, float fundamental)
        {
            lock (_spectrumAnalyzerLock)
            {
                _signal.Data.SetSingle(false, values);
                // The sampling frequency is set so that peaks are located in Hz, the unit in which
                // the fundamental is given.
                _signal.SamplingFrequency = samplingFrequencyHz;
                if (_spectrumAnalyzer.Update() != Zalveria.Signal.TPipeState.psReady)
                {
                    throw new Exception("Error while updating spectrum analyzer during THD computation.");
                }

                _spectrumAnalyzer.Update();
                // The fundamental is marked first, then harmonics up to
                // NUMBER_OF_HARMONIC_TO_LOOK_FOR are located from it before THD is read.
                _spectrumAnalyzer.Peaks.AddMark(fundamental);
                _spectrumAnalyzer.Peaks.HarmonicsCount = NUMBER_OF_HARMONIC_TO_LOOK_FOR;
                _spectrumAnalyzer.Peaks.FreqHarmonics();
                // Dividing by 100 scales the analyzer's THD down, so 5 becomes 0.05.
                return _spectrumAnalyzer.THD() / 100.0;
            }
        }

        /// <summary>
        /// Builds a Hanning window of windowSize points and returns the energy correction sqrt(N /
        /// sum of squares) divided by the amplitude correction N / sum. For a Hann window the sum
        /// is about N/2 and the sum of squares about 3N/8, giving about 1.633 / 2 ≈ 0.816. Any
        /// other window type throws NotSupportedException.
        /// </summary>
        public static float ComputeAmplitudeToEnergyCorrectionFactor(Zalveria.Signal.TSignalWindowType windowType, Int32 windowSize)
        {
            JalraVik.TVec window = null;
            JalraVik.TVec vec = new JalraVik.TVec();
            try
            {
                vec.Length = windowSize;
                vec.Ramp(1, 0);

                if (windowType == Zalveria.Signal.TSignalWindowType.wtHanning)
                {
                    window = SignalUtils.Hanning(vec, Zalveria.Signal.TSignalWindowMode.wmExternal, 0, vec.Length);
                }
                else
                {
                    throw new NotSupportedException("Only Hanning window type supported.");
                }

                double amplitudeSummationCorrectionFactor = window.Length / window.Sum();
                return (float)(Math.Sqrt(window.Length / window.SumOfSquares()) / amplitudeSummationCorrectionFactor);
            }
            finally
            {
                if (window != null)
                {
                    JalraVik.Units.MtxVec.FreeIt(ref window);
                }
            }
        }

        /// <summary>
        /// Calculate amplitude (RMS) from amplitude spectrum lines between two indexes (both included)
        /// </summary>
        /// <param name="amplitudeValuesVec">Amplitude spectrum values</param>
        /// <param name="minIndex">Index of the first spectrum line</param>
        /// <param name="maxIndex">Index of the last spectrum line</param>
        public static float GetRmsOfSpectrumLines(JalraVik.TVec amplitudeValuesVec, int minIndex, int maxIndex)
        {
            // The inclusive range is turned into a start index and a count; a minIndex of 3 and a
            // maxIndex of 7 give 5 lines.
            return (float)SignalUtils.RmsOfSpectrum(
                amplitudeValuesVec,
                Zalveria.Signal.TSpectrumType.spAmplitude,
                false,
                minIndex,
                maxIndex - minIndex + 1
            );
        }

        public static float GetPeakOfWaveform(float[] amplitudeValues)
        {
            // Half of the peak-to-peak span; a waveform ranging from -1 to 3 spans 4 and yields 2.
            return GetPeakToPeakOfWaveform(amplitudeValues) / 2;
        }

        public static float GetHighestValue(float[] values, Int32 minIndex, Int32 maxIndex)
        {
            // Both indexes are inclusive and must lie inside values, with minIndex not above
            // maxIndex; otherwise an ArgumentException is thrown.
            if (values == null || minIndex < 0 || maxIndex >= values.Length || minIndex > maxIndex)
            {
                throw new ArgumentException("Invalid arguments for GetHighestValue.");
            }

            float highestValue = float.MinValue;

            for (Int32 i = minIndex; i <= maxIndex; i++)
            {
                if (values[i] > highestValue)
                {
                    highestValue = values[i];
                }
            }

            return highestValue;
        }

        public void Dispose()
        {
            // Taking the lock keeps disposal from running while a spectrum or THD computation is
            // using the pipeline; failures are logged, not thrown.
            lock (_spectrumAnalyzerLock)
            {
                try
                {
                    _spectrumAnalyzer.Dispose();
                    // ReSharper disable once SuspiciousTypeConversion.Global
                    _signal.Dispose();
                }
                catch (Exception e)
                {
                    _logger.Error(e, "Error during Dispose");
                }
            }
        }

        /// <summary>
        /// Designs Butterworth coefficients, initializes biquad IIR state from them and filters
        /// valuesVec into a newly created vector that the caller must free. Coefficients and state
        /// are released in finally on both paths. On failure the parameters are logged, with
        /// cutoffs in invariant culture, and the exception is rethrown.
        /// </summary>
        private static JalraVik.TVec ButterFilter(int order, double[] cutoffFrequencies, Zalveria.Signal.TFilterType filterType, JalraVik.TVec valuesVec)
        {
            JalraVik.Units.MtxVec.CreateIt(out JalraVik.TVec coefficients);
            Zalveria.Signal.TIirState iirState = new Zalveria.Signal.TIirState(); // is default(Zalveria.Signal.TIirState) too

            try
            {
                IIRFilters.ButterFilter(order, cutoffFrequencies, filterType, false, coefficients, Zalveria.Signal.TIirFrequencyTransform.tfBandpassAndBandstop);

                JalraVik.TVec result;
                JalraVik.Units.MtxVec.CreateIt(out result);
                SignalUtils.IirInitBQ(coefficients, ref iirState, false);
                SignalUtils.IirFilter(valuesVec, result, ref iirState);
                return result;
            }
            catch (Exception e)
            {
                _logger.Error(e, $"Error while doing {order} butter filter with cutoff frequencies '{string.Join(", ", cutoffFrequencies.Select(f => f.ToString(System.Globalization.CultureInfo.InvariantCulture)))}' and filter type '{filterType}' on {valuesVec.Length} values.");
                throw;
            }
            finally
            {
                SignalUtils.IirFree(ref iirState);
                JalraVik.Units.MtxVec.FreeIt(ref coefficients);
            }
        }

        private float[] GetSpectrumValuesFromAnalyzer()
        {
            // Update must report psReady before Amplt is read; any other state throws.
            if (_spectrumAnalyzer.Update() != Zalveria.Signal.TPipeState.psReady)
            {
                throw new Exception("Error upon computing spectrum.");
            }

            float[] spectrum = new float[_spectrumAnalyzer.Amplt.Length];
            _spectrumAnalyzer.Amplt.CopyToArray(ref spectrum);
            return spectrum;
        }
    }
}
