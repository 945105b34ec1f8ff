using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    ///     Container for a waveform, including amplitude, speed values and computed time values.
    /// </summary>
    public class WaveformInfo
    {
        private readonly float?_speedValue;
        private readonly DateTime _timestamp;
        private readonly TimeSpan _endDeltaTime;
        private readonly int _amplitudeLength;
        private readonly float _samplingRate;
        private DateTime[] _timeValues;
        public ISamplingSettings SamplingSettings { get; }

        /// <summary>
        ///     Get the row timestamp
        /// </summary>
        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        /// <summary>
        ///     Get the end delta time
        /// </summary>
        public TimeSpan EndDeltaTime
        {
            get { return _endDeltaTime; }
        }

        /// <summary>
        ///     Time values of the waveform, will be generated only once and then use the memoized values.
        /// </summary>
        public DateTime[] TimeValues
        {
            get
            {
                // Time values are computed once on first access and reused; the array is shared
                // with callers.
                if (_timeValues == null)
                {
                    float stepTimeValue;
                    // When no step can be derived from the sampling settings, a step of 1 is used.
                    if (!LantariaMath.TryGetStepTimeValue(SamplingSettings, out stepTimeValue))
                        // Use default value
                        stepTimeValue = 1;

                    _timeValues = new DateTime[_amplitudeLength];
                    for (var index = 0; index < _amplitudeLength; index++)
                        _timeValues[index] = HdHelper.ComputeWaveformTimeValue(_timestamp, _endDeltaTime, _amplitudeLength, index, stepTimeValue);
                }
                return _timeValues;
            }
        }

        /// <summary>
        ///     Amplitude values associated with the timestamp values
        /// </summary>
        public float[] AmplitudeValues { get; }

        /// <summary>
        /// data quality errors associated with the amplitude values
        /// </summary>
        public IEnumerable<string> DataQualityErrors { get; }

        /// <summary>
        ///     Constructor for a waveform information.
        /// </summary>
        /// <param name="samplingSettings">Sampling settings of the waveform.</param>
        /// <param name="timestamp">Timestamp of last point in waveform.</param>
        /// <param name="endDeltaTime">End delta time from the <paramref name="timestamp" /> value.</param>
        /// <param name="speedValue">Speed value sync with the waveform</param>
        /// <param name="amplitudeValues">Amplitude values of waveform.</param>
        /// <param name="dataQualityErrors">Data quality errors</param>
        public WaveformInfo(ISamplingSettings samplingSettings, DateTime timestamp, TimeSpan endDeltaTime, float? speedValue, float[] amplitudeValues, IEnumerable<string> dataQualityErrors = null)
        {
            SamplingSettings = samplingSettings;
            _timestamp = timestamp;
            _endDeltaTime = endDeltaTime;
            _speedValue = speedValue;
            AmplitudeValues = amplitudeValues;
            DataQualityErrors = dataQualityErrors;
            _amplitudeLength = amplitudeValues.Length;
            _samplingRate = samplingSettings.Rate;
        }

        /// <summary>
        ///     Get the index where the data stream should begin to prevent overlap
        /// </summary>
        public int GetIndexToAvoidOverlapping(WaveformInfo previousWaveform, out bool hasGap)
        {
            // The start of a waveform is its row timestamp minus the end delta time.
            var currentStartTicks = _timestamp.Ticks - _endDeltaTime.Ticks;
            var previousStartTicks = previousWaveform._timestamp.Ticks - previousWaveform._endDeltaTime.Ticks;

            // The start difference is turned into samples using the sampling rate. Example: starts
            // 0.5 s apart at 1000 Hz give delta 500; with 2000 samples the new waveform starts at
            // index 1500.
            var delta = (int)Math.Round((currentStartTicks - previousStartTicks) * (double)_samplingRate / TimeSpan.TicksPerSecond);

            var index = _amplitudeLength - delta;
            // A negative index means the starts are farther apart than one waveform length, so
            // there is a gap; the index is clamped to 0 and the whole waveform is used.
            hasGap = index < 0;

            return Math.Max(index, 0);
        }
    }
}
