using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;
using ch.AlraBex.Lantaria.Client.Filters.States;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.States
{
    /// <summary>
    /// Represents a controller for handling state filter.
    /// </summary>
    public interface ISubStatesFilterController : IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether the counting for the filter is supported.
        /// </summary>
        bool IsCountingSupported { get; }

        /// <summary>
        /// Sets the filter for fetching managed states.
        /// </summary>
        /// <param name="statesFilter">State filter object to be set.</param>
        void SetFilter(StatesFilter statesFilter);

        /// <summary>
        /// Loads and returns the items according to the state filter in a synchronous way.
        /// </summary>
        /// <returns>Returns an enumerable object of state items.</returns>
        ILantariaStateItem[] LoadItemsSync();

        /// <summary>
        /// Returns the item count according to the state filter in a synchronous way.
        /// </summary>
        /// <returns>Returns the count of all state items.</returns>
        long CountItemsSync();

        /// <summary>
        /// Determines whether at least one state is within the specified filter.
        /// </summary>
        bool HasItems();

        /// <summary>
        /// Starts the state controller for loading items in an asynchronous way.
        /// </summary>
        void StartLoadItemsAsync();

        /// <summary>
        /// Stops the controller for loading items in an asynchronous way.
        /// </summary>
        void StopLoadItemsAsync();

        /// <summary>
        /// Starts the state controller for fetching item count in an asynchronous way.
        /// </summary>
        void StartCountItemsAsync();

        /// <summary>
        /// Stops the state controller for counting items in an asynchronous way.
        /// </summary>
        void StopCountItemsAsync();

        /// <summary>
        /// Cancels the active action for loading items.
        /// </summary>
        void CancelItemsLoading();

        /// <summary>
        /// Sets the configuration object for managing states.
        /// </summary>
        /// <param name="activeConfiguration">Configuration instance to be set.</param>
        void SetConfiguration(LantariaConfiguration activeConfiguration);    
    }
}
