using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Defines the way to access to events stored in the <see cref="IDataRepository"/>.
    /// </summary>
    /// <remarks>
    /// Events are used to store logs concerning the global systems operations of the <see cref="IDataRepository"/>.
    /// </remarks>
    public interface IEventsAccess
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="IEventsAccess"/> can be used to read events.
        /// </summary>
        /// <remarks>
        /// Returns true to indicate that the <see cref="IEventsAccess.GetReader"/> can be used, false otherwise.
        /// </remarks>
        bool SupportsRead { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IEventsAccess"/> can be used to write events.
        /// </summary>
        /// <remarks>
        /// Returns true to indicate that the <see cref="IEventsAccess.GetWriter"/> can be used, false otherwise.
        /// </remarks>
        bool SupportsWrite { get; }

        /// <summary>
        /// Gets the event reader.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IEventsReader"/> instance that can be used to read events.
        /// <para>
        /// Throws <see cref="NotSupportedException"/> if the specific DataRepository doesn't support reading of events.
        /// </para>
        /// </remarks>
        IEventsReader GetReader(EventFilter filter, bool callingThreadAlreadyHoldLock = false);

        /// <summary>
        /// Counts the events that match the filter without reading them. The token lets a long
        /// count be cancelled. Pass true for the lock flag only when the calling thread already
        /// holds the repository lock, so the count does not try to take that lock a second time.
        /// </summary>
        long GetEventsCount(EventFilter filter, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken), bool callingThreadAlreadyHoldLock = false);

        /// <summary>
        /// Gets the event writer.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IEventsWriter"/> instance that can be used to write events
        /// <para>
        /// Throws <see cref="NotSupportedException"/> if the specific DataRepository doesn't support writing of events.
        /// </para>
        /// </remarks>
        IEventsWriter GetWriter(bool callingThreadAlreadyHoldLock = false);
    }
}
