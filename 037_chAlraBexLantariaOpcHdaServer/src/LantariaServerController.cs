/*
 * Links OPC HDA reads to a server's historical data provider. Synchronous reads build a filter and
 * drain a reader into a list. Asynchronous reads pass a request id and filter to the provider,
 * whose items come back through its HistoricalItemReceived event and are raised again as
 * HistoricalDataItemReceived. The forwarding handler is attached when the base class reports a
 * connection, and detached on disconnecting and on Dispose. Range reads cap the count at 2000 and
 * ask the provider for one extra item, so callers can learn that more data exists.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.OpcServer.Utils;
using LantariaConfiguration = ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    public class LantariaServerController : LantariaServerControllerBase, IServerController
    {
        /// <summary>
        /// Passes on the provider's event arguments unchanged, with this controller as sender; it
        /// fires only while the handler is attached, between connect and disconnect or Dispose.
        /// </summary>
        public event EventHandler<IServerController, HistoricalItemReceivedEventArgs<ILantariaDataItem>> HistoricalDataItemReceived;

        /// <summary>
        /// Both the default and the upper bound for values per request; see GetExpectedItemsCount.
        /// </summary>
        private const int MAX_NUM_VALUES_LIMIT = 2000;

        public LantariaServerController(ServerIdentifier serverIdentifier) : base(serverIdentifier)
        {
        }

        public List<ILantariaDataItem> GetHistoricalData(DateTime startTime, DateTime endTime, 
            ILantariaDataEntityIdentifier dataEntityIdentifier, int maxNumValues, bool mostRecentFirst, out bool maxNumValuesReached)
        {
            maxNumValuesReached = false;
            // The cap is normalised before the filter is built, and the filter then asks for one
            // more, so 100 becomes a provider query for 101 items.
            maxNumValues = GetExpectedItemsCount(maxNumValues);
            var dataFilter = GetDataFilter(startTime, endTime, new[] { dataEntityIdentifier }, maxNumValues, mostRecentFirst);

            var data = new List<ILantariaDataItem>();

            using (var reader = ServerDataInterface.HistoricalDataProvider.GetDataReader(dataFilter, false))
            {
                while (reader.TryRead(out var dataItem))
                {
                    // An extra item was queried to check if there are more items available.
                    if (data.Count >= maxNumValues)
                    {
                        // With a cap of 100, a 101st item is dropped here and only sets the flag,
                        // telling the caller that the range holds more than 100 values.
                        maxNumValuesReached = true;
                        break;
                    }
                    data.Add(dataItem);
                }
            }

            return data;
        }

        public IEnumerable<ILantariaDataItem> GetHistoricalDataNearTimestamp(DateTime timestamp, ILantariaDataEntityIdentifier dataEntityIdentifier)
        {
            // There is no count cap and no extra item here: the list holds whatever the reader
            // yields for the near-timestamp constraint.
            var dataFilter = new DataFilter();
            dataFilter.EntityIdentifiers.Add(dataEntityIdentifier);
            // Converted to UTC like the range queries; ToUniversalTime treats a DateTime of
            // unspecified kind as local time.
            dataFilter.Constraints.Add(new NearTimestampConstraint(timestamp.ToUniversalTime(), 1, 1));
            var data = new List<ILantariaDataItem>();

            using (var reader = ServerDataInterface.HistoricalDataProvider.GetDataReader(dataFilter, false))
            {
                while (reader.TryRead(out var dataItem))
                {
                    data.Add(dataItem);
                }
            }

            return data;
        }

        public void GetHistoricalDataAsync(Guid requestId, DateTime startTime, DateTime endTime, 
            IEnumerable<ILantariaDataEntityIdentifier> dataEntityIdentifiers, int maxNumValues, bool mostRecentFirst)
        {
            maxNumValues = GetExpectedItemsCount(maxNumValues);
            var dataFilter = GetDataFilter(startTime, endTime, dataEntityIdentifiers, maxNumValues, mostRecentFirst);
            // Returns at once. Results arrive later through the provider event that
            // OnHistoricalDataItemReceived forwards, and the same requestId is the handle
            // CancelRequest takes.
            ServerDataInterface.HistoricalDataProvider.GetData(requestId, dataFilter);
        }

        public void CancelRequest(Guid requestId)
        {
            ServerDataInterface.HistoricalDataProvider.CancelRequest(requestId);
        }

        public override void Dispose()
        {
            // Detaches the forwarding handler, as HandleServerDisconnecting does, before the base
            // class disposes.
            ServerDataInterface.HistoricalDataProvider.HistoricalItemReceived -= OnHistoricalDataItemReceived;
            base.Dispose();
        }

        public int GetExpectedItemsCount(int maxNumValues)
        {
            // Zero and anything above 2000 become 2000, and other values pass through: 0 → 2000,
            // 5000 → 2000, 50 → 50.
            return maxNumValues == 0 || maxNumValues > MAX_NUM_VALUES_LIMIT ? MAX_NUM_VALUES_LIMIT : maxNumValues;
        }

        protected override void HandleServerConnected()
        {
            // Paired with the removals in HandleServerDisconnecting and Dispose; each new
            // connection attaches it again after a disconnect.
            ServerDataInterface.HistoricalDataProvider.HistoricalItemReceived += OnHistoricalDataItemReceived;
        }

        protected override void HandleServerDisconnecting()
        {
            ServerDataInterface.HistoricalDataProvider.HistoricalItemReceived -= OnHistoricalDataItemReceived;
        }

        private DataFilter GetDataFilter(DateTime startTime, DateTime endTime, 
            IEnumerable<ILantariaDataEntityIdentifier> dataEntityIdentifiers, int maxNumValues, bool mostRecentFirst)
        {
            var dataFilter = new DataFilter();
            maxNumValues++; // An extra item is asked server-side to check if there are more items available.
            dataEntityIdentifiers.ForEach(i => dataFilter.EntityIdentifiers.Add(i));

            // All entities share one UTC time range; the MostRecent or Oldest constraint then
            // takes up to maxNumValues + 1 items from it.
            dataFilter.Constraints.Add(new AbsoluteTimeConstraint(new[] {
                new TimeRange(startTime.ToUniversalTime(), endTime.ToUniversalTime()) }));

            if (mostRecentFirst)
            {
                dataFilter.Constraints.Add(new MostRecentConstraint(maxNumValues));
            }
            else
            {
                dataFilter.Constraints.Add(new OldestConstraint(maxNumValues, false));
            }

            return dataFilter;
        }

        private void OnHistoricalDataItemReceived(object sender, HistoricalItemReceivedEventArgs<ILantariaDataItem> eventArgs)
        {
            HistoricalDataItemReceived?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// These explicit interface members only forward to the base class's events and methods, so
        /// IServerController callers reach the same connection state.
        /// </summary>
        event EventHandler IServerController.ConnectionLost
        {
            add => ConnectionLost += value;
            remove => ConnectionLost -= value;
        }

        event EventHandler IServerController.ConnectionRecovered
        {
            add => ConnectionRecovered += value;
            remove => ConnectionRecovered -= value;
        }

        event EventHandler IServerController.ConfigurationChanged
        {
            add => ConfigurationChanged += value;
            remove => ConfigurationChanged -= value;
        }

        ServerIdentifier IServerController.ServerIdentifier => ServerIdentifier;

        LantariaConfiguration IServerController.GetActiveConfiguration()
        {
            return GetActiveConfiguration();
        }

        bool IServerController.TryConnect()
        {
            return TryConnect();
        }

        void IServerController.Disconnect()
        {
            Disconnect();
        }
    }
}
