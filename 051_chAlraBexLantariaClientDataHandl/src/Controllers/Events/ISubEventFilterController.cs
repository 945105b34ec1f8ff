using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Events
{
    /// <summary>
    /// Represents a controller for handling event filter.
    /// </summary>
    public interface ISubEventFilterController : IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether the counting for the filter is supported.
        /// </summary>
        bool IsCountingSupported { get; }

        /// <summary>
        /// Sets the filter for fetching managed events.
        /// </summary>
        /// <param name="eventFilter">Event filter object to be set.</param>
        void SetFilter(Filters.Events.EventFilter eventFilter);

        /// <summary>
        /// Loads and returns the items according to the event filter in a synchronous way.
        /// </summary>
        /// <returns>Returns an enumerable object of event items.</returns>
        ILantariaEventItem[] LoadItemsSync();

        /// <summary>
        /// Returns the item count according to the event filter in a synchronous way.
        /// </summary>
        /// <returns>Returns the count of all event items.</returns>
        long CountItemsSync();

        /// <summary>
        /// Starts the event controller for loading items in an asynchronous way.
        /// </summary>
        void StartLoadItemsAsync();

        /// <summary>
        /// Stops the controller for loading items in an asynchronous way.
        /// </summary>
        void StopLoadItemsAsync();

        /// <summary>
        /// Starts the event controller for fetching item count in an asynchronous way.
        /// </summary>
        void StartCountItemsAsync();

        /// <summary>
        /// Stops the event controller for counting items in an asynchronous way.
        /// </summary>
        void StopCountItemsAsync();

        /// <summary>
        /// Cancels the active action for loading items.
        /// </summary>
        void CancelItemsLoading();

        /// <summary>
        /// Sets the configuration object for managing events.
        /// </summary>
        /// <param name="activeConfiguration">Configuration instance to be set.</param>
        void SetConfiguration(LantariaConfiguration activeConfiguration);    
    }
}
