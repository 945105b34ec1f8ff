/*
 * Contract for the historical data of a data interface: queries for availability and time range,
 * counts, asynchronous requests by id, and readers handed out either as objects or as ids.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalData
{
    public interface IHistoricalDataProvider : IHistoricalItemProvider<ILantariaDataItem>, IProvider
    {
        bool SupportDataAvailabilityRequests { get; }

        bool SupportReaderRequests { get; }

        IEnumerable<DataAvailabilityInfo> GetDataAvailability(DataFilter dataFilter);

        bool TryGetDataRange(out TimeRange dataRange);

        void CancelRequest(Guid requestId);

        long GetDataCount(DataFilter dataFilter);

        void GetData(Guid requestId, DataFilter dataFilter);

        ILantariaDataReader GetDataReader(DataFilter filter, bool headerOnly);

        /// <summary>
        /// For id-based reading, OpenReader returns an id that TryReadData reads through in chunks
        /// of the requested size and that CloseItemReader releases.
        /// </summary>
        Guid OpenReader(DataFilter filter);

        bool TryReadData(Guid readerId, int numberOfItemsToRead, out IEnumerable<ILantariaDataItem> dataItems);

        void CloseItemReader(Guid readerId);
    }
}
