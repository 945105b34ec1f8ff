/*
 * Serves float values for one extra dimension by pulling samples from a second reader and aligning
 * them to the timestamps requested on the main stream; all other dimensions are passed to the next
 * aggregator. It keeps only the two latest external samples and moves forward through the external
 * reader only. Requests therefore must arrive with non-decreasing timestamps for matching and
 * interpolation to work.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal class SynchronizedFloatPointsDimensionsAggregator : AggregatorBase
    {
        private readonly AggregatorBase _next;
        private readonly DimensionIdentifier _externalDimensionIdentifier;
        private readonly AggregatorBase _externalNext;
        private readonly IHdFilesReader _externalReader;
        /// <summary>
        /// The two latest external samples, which bracket the requested time for interpolation.
        /// </summary>
        private Tuple<DateTime, float> _previous;
        private Tuple<DateTime, float> _current;

        /// <summary>
        /// Requests for this identifier are answered from the external reader; every other
        /// identifier goes to _next.
        /// </summary>
        public DimensionIdentifier External = new DimensionIdentifier(new Guid("9eae39ce-8606-4b58-806c-14acc74b9c46"), "External");
        public SynchronizedFloatPointsDimensionsAggregator(AggregatorBase next, DimensionIdentifier externalDimensionIdentifier, AggregatorBase externalNext, IHdFilesReader externalReader)
        {
            // When no external aggregator is given, the reader itself is used if it also
            // implements AggregatorBase; otherwise the null check below throws.
            if (externalNext == null && externalReader is AggregatorBase ext)
            {
                externalNext = ext;
            }

            _next = next ?? throw new ArgumentNullException(nameof(next));
            _externalDimensionIdentifier = externalDimensionIdentifier ?? throw new ArgumentNullException(nameof(externalDimensionIdentifier));
            _externalNext = externalNext ?? throw new ArgumentNullException(nameof(externalNext));
            _externalReader = externalReader ?? throw new ArgumentNullException(nameof(externalReader));
        }

        bool AggregatorBase.TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (!Equals(dimensionIdentifier, External))
            {
                return _next.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
            }

            return TryGetExternalValue(timestamp, out value);
        }

        private bool TryGetExternalValue(DateTime requestedTimestamp, out float value)
        {
            bool hasValue = true;
            // Advances until the current sample is at or after the requested time, or until the
            // external reader runs out.
            while ((_current is null || _current.Item1 < requestedTimestamp) && hasValue)
            {
                if (TryReadNextData(out var newValue))
                {
                    _previous = _current;
                    _current = newValue;
                }
                else
                {
                    hasValue = false;
                }
            }

            if (_current is not null && _current.Item1 == requestedTimestamp)
            {
                value = _current.Item2;
                return true;
            }

            // Only times strictly between the two kept samples are interpolated. For example,
            // samples (10 ticks, 2.0) and (20 ticks, 6.0) give (15 - 10) / (20 - 10) = 0.5 at 15
            // ticks, and 0.5 * 4.0 + 2.0 = 4.0.
            if (_current is not null && _previous is not null && requestedTimestamp > _previous.Item1 && requestedTimestamp < _current.Item1)
            {
                value = (float)(requestedTimestamp.Ticks - _previous.Item1.Ticks) / (_current.Item1.Ticks - _previous.Item1.Ticks) * (_current.Item2 - _previous.Item2) + _previous.Item2;
                return true;
            }
            // There is no value before the first sample, past the last one, or outside the kept
            // pair.
            value = 0;
            return false;
        }

        private bool TryReadNextData(out Tuple<DateTime, float> readData)
        {
            if (_externalReader.TryReadNextData(out var readTimeStamp, out var readBytes)
                && _externalNext.TryGetFloatValue(_externalDimensionIdentifier, readTimeStamp, readBytes, out var readValue))
            {
                readData = new Tuple<DateTime, float>(readTimeStamp, readValue);
                return true;
            }

            readData = null;
            return false;
        }
    }
}
