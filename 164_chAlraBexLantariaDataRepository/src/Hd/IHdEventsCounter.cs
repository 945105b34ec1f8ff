using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Counts events over the time range and filters it was created with.
    /// </summary>
    public interface IHdEventsCounter : IDisposable
    {
        /// <summary>
        /// Counts all events in time range.
        /// </summary>
        /// <param name="cancellationToken">Cancellation for long-running counting operation. In case of cancellation, data are discarded.</param>
        long Count(CancellationToken cancellationToken = default(CancellationToken));
    }
}
