using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Statistics queries over stored events.
    /// </summary>
    public interface IHdEventsStatisticsReader : IDisposable
    {
        /// <summary>
        /// Attempts to get the maximum time range created from availability of events in the repository. Other constraints may be 
        /// applied by the user to restrict the data returned by this query.
        /// </summary>
        /// <param name="fileDefinition">Definition of the kind of events being queried.</param>
        /// <param name="inputTimeRange">Time range constraint given by the user.</param>
        /// <param name="availableEventsTimeRange">The maximum available time range of the specified files.</param>
        bool TryGetEventsTimeRange(IHdEventsFileDefinition fileDefinition,TimeRange inputTimeRange, out TimeRange availableEventsTimeRange);
    }
}
