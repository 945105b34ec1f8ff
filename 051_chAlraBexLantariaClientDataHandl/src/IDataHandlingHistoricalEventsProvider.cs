using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Provides access to historical events.
    /// </summary>
    public interface IDataHandlingHistoricalEventsProvider
    {
        /// <summary>
        /// Occurs, when the loading for events is finished
        /// with success or cancellation.
        /// </summary>
        event EventHandler<IDataHandlingHistoricalEventsProvider, HistoricalEventsLoadingFinishedEventArgs> LoadingFinished;

        /// <summary>
        /// Gets a value indicating whether the logged entities are writable.
        /// </summary>
        bool IsWritingSupported { get; }

        /// <summary>
        /// Gets the events according to the specified filter joined with the <c>requestId</c> in a asynchronous way.
        /// </summary>
        /// <param name="requestId">Request identifier.</param>
        /// <param name="filter">Event filter to be applied.</param>
        /// <param name="callback">Callback function which is invoked to notifiy clients about the results.</param>
        void GetEvents(Guid requestId, EventFilter filter, Action<Guid, IEnumerable<ILantariaEventItem>> callback);

        /// <summary>
        /// Cancels the active in the request for the given <c>requestId</c>.
        /// </summary>
        /// <param name="requestId">Request identifier, for which an active request has to be cancelled.</param>
        void CancelRequest(Guid requestId);

        /// <summary>
        /// Gets the events according to the specified filter in a synchronous way.
        /// </summary>
        /// <param name="filter">Event filter to be applied to determine the event items. </param>
        /// <returns>Returns an enumerable object of event items.</returns>
        IEnumerable<ILantariaEventItem> GetEvents(EventFilter filter);

        /// <summary>
        /// Gets the event count according to the specified filter in a synchronous way.
        /// </summary>
        /// <param name="filter">Event filter to be applied to determine the event items. </param>
        /// <param name="cancellationToken">Indicates, if the operation has to be cancelled.</param>
        /// <returns>Returns the number of events.</returns>
        long GetEventsCount(EventFilter filter, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Creates a new user generated event item.
        /// </summary>
        /// <param name="eventItem">User generated event item instance.</param>
        void CreateUserEvent(ILantariaUserGeneratedEventItem eventItem);

        /// <summary>
        /// Updates the data in the model with the values in the zombie items, which basically only store information from the data source.
        /// </summary>
        /// <param name="eventItems">Collection of event items to be updated.</param>
        void UpdateEventItems(IEnumerable<ILantariaEventItem> eventItems);

        /// <summary>
        /// Deletes the event items currently flagged for deletion.
        /// </summary>
        /// <param name="eventItems">Collection of event items to be deleted.</param>
        void DeleteEventItems(IEnumerable<ILantariaEventItem> eventItems);
    }
}
