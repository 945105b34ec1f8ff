using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using ch.AlraBex.Lantaria.Client.Filters.Data;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Data
{
    /// <summary>
    /// Represents a controller for handling data filter.
    /// </summary>
    public interface ISubDataFilterController : IDisposable
    {
        /// <summary>
        /// Indicates, if the controller is providing the result count by method <c>CountItemsSync()</c>.
        /// </summary>
        bool IsCountingSupported { get; }

        /// <summary>
        /// Sets the filter for fetching managed data.
        /// </summary>
        /// <param name="dataFilter">Data filter object to be set.</param>
        /// <param name="forceFullRefresh">Forces the controller to fetch the data from the source and not from
        /// a buffer, if supported.</param>
        void SetFilter(DataFilter dataFilter, bool forceFullRefresh);

        /// <summary>
        /// Sets the configuration object for managing data.
        /// </summary>
        /// <param name="activeConfiguration">Configuration instance to be set.</param>
        void SetConfiguration(LantariaConfiguration activeConfiguration);

        /// <summary>
        /// Loads and returns the items according to the data filter in a synchronous way.
        /// </summary>
        /// <returns>Returns an enumerable object of data items.</returns>
        ILantariaDataItem[] LoadItemsSync();

        /// <summary>
        /// Returns the item count according to the data filter in a synchronous way.
        /// </summary>
        /// <returns>Returns the count of all data items.</returns>
        long CountItemsSync();

        /// <summary>
        /// Starts the data controller for loading items in an asynchronous way.
        /// </summary>
        void StartLoadItemsAsync();

        /// <summary>
        /// Stops the data controller for loading items in an asynchronous way.
        /// </summary>
        void StopLoadItemsAsync();

        /// <summary>
        /// Cancels the items loading action.
        /// </summary>
        void CancelItemsLoading();
    }
}
