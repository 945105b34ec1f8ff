using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Interface for accessing historical data.
    /// </summary>
    public interface IDataHandlingHistoricalDataProvider
    {
        /// <summary>
        /// Occurs, when the access of the data is finished, either
        /// by successful loading of the data set or sooner, by cancellation,
        /// so that no further loading can occur.
        /// </summary>
        event EventHandler<IDataHandlingHistoricalDataProvider, HistoricalDataLoadingFinishedEventArgs> LoadingFinished;

        /// <summary>
        /// Indicates, if the historical data provider supports reader access.
        /// </summary>
        bool SupportReaderRequests { get; }

        /// <summary>
        /// Gets the data for the data source according to the specified filter in an asynchronous way.
        /// </summary>
        /// <param name="requestId">Identification key for the request.</param>
        /// <param name="dataFilter">Data filter for selecting data.</param>
        /// <param name="callback">Callback function which is invoked to notify clients about the retrieved data.</param>
        void GetData(Guid requestId, DataFilter dataFilter, Action<Guid, IEnumerable<ILantariaDataItem>> callback);

        /// <summary>
        /// Gets the data count for the data source according to the specified filter in a synchronous way.
        /// </summary>
        /// <param name="dataFilter">Data filter for selecting data.</param>
        /// <returns>Returns count, if successfull or <c>-1</c> otherwise.</returns>
        long GetDataCount(DataFilter dataFilter);

        /// <summary>
        /// Cancels the request for data.
        /// </summary>
        /// <param name="requestId">Data request identifier.</param>
        void CancelRequest(Guid requestId);

        /// <summary>
        /// Gets the file reader for the filtered data.
        /// </summary>
        /// <param name="filter">Data filter.</param>
        /// <param name="headerOnly">Indicates, if the reader shall return only header informaton
        /// for the selected entities, but no value information provided by the <c>ILantariaDataReader.Value</c> property.</param>
        /// <returns>Returns the file reader, if supported. Otherwise <c>null</c>.</returns>
        ILantariaDataReader GetReader(DataFilter filter, bool headerOnly);
    }
}
