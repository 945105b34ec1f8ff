/*
 * Immutable snapshot of one decoded row's min and max values, their times and quality errors, kept
 * when that row opens the next prioritization block so the next read consumes it first.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal class PendingTimestampMinElteTo
    {
        /// <summary>
        /// Row timestamp; when the row is consumed, it becomes the start of the next block.
        /// </summary>
        public DateTime WaveformTimestamp { get; }
        public float MinValue { get; }
        public float MaxValue { get; }
        public DateTime TimeOfMinValue { get; }
        public DateTime TimeOfMaxValue { get; }
        public IEnumerable<string> DataQualityErrors { get; }

        public PendingTimestampMinElteTo(DateTime waveformTimestamp, float minValue, float maxValue, DateTime timeOfMinValue, DateTime timeOfMaxValue, IEnumerable<string> dataQualityErrors)
        {
            WaveformTimestamp = waveformTimestamp;
            MinValue = minValue;
            MaxValue = maxValue;
            TimeOfMinValue = timeOfMinValue;
            TimeOfMaxValue = timeOfMaxValue;
            DataQualityErrors = dataQualityErrors;
        }
    }
}
