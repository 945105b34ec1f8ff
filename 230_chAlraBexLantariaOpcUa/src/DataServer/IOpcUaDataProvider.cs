using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Server.Common;
using System;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer
{
    /// <summary>
    /// Internal interface for data access.
    /// </summary>
    public interface IOpcUaDataProvider
    {
        /// <summary>
        ///     Start live data service for <paramref name="entity" />.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="updateRate">Rate at which live data values will be provided.</param>
        /// <param name="liveDataHandler">Method reference to provide live data values.</param>
        /// <param name="requestId">Live data request Id -
        ///     allowing to change update rate and stop it.</param>
        /// <returns>
        ///     <see langword="true"/> if a timer could be started, <see langword="false"/> otherwise.
        /// </returns>
        bool TryStartLiveData(IDataEntity entity,
            TimeSpan updateRate, Action<ILantariaDataItem> liveDataHandler, out Guid requestId);

        /// <summary>
        ///     Change update rate of a live data request.
        /// </summary>
        /// <param name="liveDataRequestId">Live data request id.</param>
        /// <param name="updateRate">New live data rate.</param>
        void ChangeUpdateRate(Guid liveDataRequestId, TimeSpan updateRate);

        /// <summary>
        ///     Stop live data request for request Id.
        /// </summary>
        /// <param name="liveDataRequestId">Live data request id.</param>
        void StopLiveData(Guid liveDataRequestId);

        /// <summary>
        /// Returns data reader object. Start/End time is passed via data filter.
        /// </summary>
        /// <param name="dataFilter">Data filter object, containing start and end time.</param>
        IDataReader GetDataReader(DataFilter dataFilter);
    }
}
