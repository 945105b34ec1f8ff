using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Data
{
    /// <summary>
    /// Data availability information relative to a Lantaria data entity.
    /// </summary>
    [ProtoContract]
    public class DataAvailabilityInfo
    {
        /// <summary>
        /// Gets the lantaria data entity represented by <see cref="DataEntityIdentifier"/>.
        /// </summary>
        public ILantariaDataEntityIdentifier DataEntityIdentifier
        {
            get { return _dataEntityIdentifier; }
        }

        /// <summary>
        /// Gets the time ranges representing data existence for a data entity in relation to a data storage.
        /// </summary>
        public IEnumerable<TimeRange> TimeRanges
        {
            get { return _timeRanges; }
        }

        /// <summary>
        /// Gets the global time range for the data entity in relation to its associated <see cref="TimeRanges"/>.
        /// </summary>
        public TimeRange GlobalTimeRange
        {
            get { return _globalTimeRange; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataAvailabilityInfo"/> class.
        /// </summary>
        /// <param name="dataEntityIdentifier">The lantaria data entity identifier.</param>
        /// <param name="timeRanges">The time ranges.</param>
        public DataAvailabilityInfo(ILantariaDataEntityIdentifier dataEntityIdentifier, IEnumerable<TimeRange> timeRanges)
        {
            _dataEntityIdentifier = dataEntityIdentifier ?? throw new ArgumentNullException(nameof(dataEntityIdentifier));
            // A null timeRanges throws here from Any; an empty sequence is rejected so the global
            // range below always has a Min and Max.
            if (!timeRanges.Any())
            {
                throw new ArgumentException($"Time range {nameof(timeRanges)} list is empty for Lantaria data entity '{dataEntityIdentifier.Id}'.", nameof(timeRanges));
            }
            // The sequence is kept as given and enumerated again below, so a lazy sequence is
            // evaluated more than once.
            _timeRanges = timeRanges;

            // The global range spans from the earliest start to the latest end, e.g. [1,3] and
            // [5,8] give [1,8], including any gaps between ranges.
            var minTime = timeRanges.Min(r => r.Min);
            var maxTime = timeRanges.Max(r => r.Max);
            _globalTimeRange = new TimeRange(minTime, maxTime);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataAvailabilityInfo"/> class.
        /// </summary>
        public DataAvailabilityInfo()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves these fields at their defaults until protobuf-net
        /// fills them.
        /// </summary>
        [ProtoMember(1)]
        private readonly ILantariaDataEntityIdentifier _dataEntityIdentifier;
        [ProtoMember(2)]
        private readonly IEnumerable<TimeRange> _timeRanges;
        [ProtoMember(3)]
        private readonly TimeRange _globalTimeRange;
    }
}
