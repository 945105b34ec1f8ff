using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Statistics queries over stored states.
    /// </summary>
    public interface IHdStatesStatisticsReader : IDisposable
    {
        /// <summary>
        /// Tries to retrieve a the maximum time range created from the intersection of the provided time range and real time range that
        /// files provide.
        /// </summary>
        /// <param name="fileDefinition">Defines the kind of states being queried.</param>
        /// <param name="inputTimeRange">Constraint from the user.</param>
        bool TryGetStatesTimeRange(IHdStatesFileDefinition fileDefinition, TimeRange inputTimeRange, out TimeRange availableStatesTimeRange);
    }
}
