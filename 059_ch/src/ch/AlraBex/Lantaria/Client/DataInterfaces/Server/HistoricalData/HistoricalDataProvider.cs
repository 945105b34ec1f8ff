/*
 * Forwards historical data requests to a remote historical data service and attaches local
 * configuration to the items it returns. Simple queries (availability, range, count, cancel) are
 * synchronous calls whose reply fields are returned directly. GetData opens a server stream and
 * hands it to a background task that raises HistoricalItemReceived once per streamed reply, tagged
 * with the request ID. Reader-based access is the sequence OpenReader, repeated TryReadData, then
 * CloseItemReader, which HistoricalLantariaDataReader follows. In both paths each item gets its
 * Configuration by looking up its EntityIdentifier in the server's configuration provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ch.AlraBex.Lantaria.Threading;
using ProtoBuf.Grpc;
using Grpc.Core;
using GetDataAsyncReply = ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData.GetDataAsyncReply;
using Logger = ch.AlraBex.Lantaria.Logger;
using LoggerProvider = ch.AlraBex.Lantaria.LoggerProvider;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.HistoricalData
{
    /// <summary>
    /// Implementation for the <see cref="IHistoricalDataProvider"/> interface.
    /// </summary>
    class HistoricalDataProvider : BaseProvider<IHistoricalDataService, IServerInformationService>, IHistoricalDataProvider
    {
        /// <summary>
        /// Resolves each received item's EntityIdentifier to its configuration entity; it is taken
        /// from the server data interface at construction and never replaced.
        /// </summary>
        private readonly ConfigurationProvider _configurationProvider;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HistoricalDataProvider));

        /// <summary>
        /// Event raised when historical items (data) have been received.
        /// </summary>
        public event EventHandler<HistoricalItemReceivedEventArgs<ILantariaDataItem>> HistoricalItemReceived;

        /// <summary>
        /// Both capability flags are constant true, so callers can use availability queries and
        /// reader-based reads on this provider.
        /// </summary>
        public bool SupportDataAvailabilityRequests => true;

        public bool SupportReaderRequests => true;

        /// <summary>
        /// Create a new instance of the provider.
        /// </summary>
        /// <param name="clientConnection">The connection for this provider to send its messages to.</param>
        /// <param name="serverDataInterface">The data interface of the server.</param>
        public HistoricalDataProvider(ClientConnection<IServerInformationService> clientConnection,
            ServerDataInterface serverDataInterface) 
            : base(clientConnection)
        {
            // A null server data interface and one with no configuration provider both throw
            // ArgumentNullException naming serverDataInterface, because without a configuration
            // provider no item could be given its Configuration.
            _configurationProvider = serverDataInterface?.ConfigurationProvider ??
                                     throw new ArgumentNullException(nameof(serverDataInterface));
        }

        public IEnumerable<DataAvailabilityInfo> GetDataAvailability(DataFilter dataFilter)
        {
            return Service.GetDataAvailability(new GetDataAvailabilityRequest(dataFilter)).Availability;
        }

        /// <summary>
        /// The return value is the reply's HasData; dataRange is assigned from the reply even when
        /// HasData is false, so it is meaningful only on a true result.
        /// </summary>
        public bool TryGetDataRange(out TimeRange dataRange)
        {
            var result = Service.TryGetDataRange();
            dataRange = result.DataRange;
            return result.HasData;
        }

        public void CancelRequest(Guid requestId)
        {
            Service.CancelRequest(new CancelRequest(requestId));
        }

        public long GetDataCount(DataFilter dataFilter)
        {
            return Service.GetDataCount(new GetDataCountRequest(dataFilter)).Count;
        }

        /// <summary>
        /// Request historical items (data). Start a non-blocking request.
        /// </summary>
        /// <param name="requestId">The data request ID associated with the historical items (data).</param>
        /// <param name="dataFilter">The request filters of the historical items.</param>
        public void GetData(Guid requestId, DataFilter dataFilter)
        {
            // Streamed requests run until all data has arrived or the request is cancelled.
            var token = CancellationToken.None;
            var options = new CallOptions(cancellationToken: token);
            var context = new CallContext(options);
            // This call only opens the stream; its replies are consumed by GetDataAsync, whose
            // task is discarded, so GetData returns without waiting for any item.
            var dataStream = Service.GetDataAsync(new GetDataAsyncRequest(requestId, dataFilter), context);
            // ReSharper disable once Lantaria.ForbidAsyncVoidMethod
            _ = GetDataAsync(dataStream, requestId, context.CancellationToken);
        }

        /// <summary>
        /// Each reader opens its own server-side reader in its constructor through OpenReader on
        /// this provider.
        /// </summary>
        public ILantariaDataReader GetDataReader(DataFilter filter, bool headerOnly)
        {
            return new HistoricalLantariaDataReader(this, filter);
        }

        public Guid OpenReader(DataFilter filter)
        {
            return Service.OpenReader(new OpenReaderRequest(filter)).ReaderId;
        }

        public bool TryReadData(Guid readerId, int numberOfItemsToRead, out IEnumerable<ILantariaDataItem> dataItems)
        {
            // The reply's Data reaches the caller even when HasData is false, but only on true are
            // its items given their Configuration.
            var reply = Service.TryReadData(new TryReadDataRequest(readerId, numberOfItemsToRead));
            dataItems = reply.Data;

            if (reply.HasData)
            {
                foreach (var item in dataItems)
                {
                    item.Configuration = _configurationProvider.GetDataEntity(item.EntityIdentifier);
                }

                return true;
            }
            return false;
        }

        public void CloseItemReader(Guid readerId)
        {
            Service.CloseItemReader(new CloseItemReaderRequest(readerId));
        }

        protected override void SubscribeToServerNotifications()
        {
            //not needed for now.
        }

        protected override void UnsubscribeFromServerNotifications()
        {
            //not needed for now.
        }

        /// <summary>
        /// The stream is read inside a local async void action started by
        /// MonitoredTask.ExecuteTask, so any failure while reading must be handled inside the
        /// action; the catch below handles it instead of the caller.
        /// </summary>
        private Task GetDataAsync(IAsyncEnumerable<GetDataAsyncReply> dataStream, Guid requestId, CancellationToken token)
        {
            async void Action()
            {
                try
                {
                    await foreach (var response in dataStream.WithCancellation(token))
                    {
                        // Configuration is attached before the event fires, so handlers receive
                        // configured items; a reply with null Data is still forwarded with its
                        // decimation and packet information.
                        response.Data?.ForEach(i => { i.Configuration = _configurationProvider.GetDataEntity(i.EntityIdentifier); });

                        HistoricalItemReceived?.Invoke(this,
                            new HistoricalItemReceivedEventArgs<ILantariaDataItem>(requestId, response.Data,
                                response.DecimationInformation,
                                response.PacketIdentifier, response.PacketNumber));
                    }
                }
                catch (Exception exception)
                {
                    // Cancellations are swallowed silently, and other failures are logged.
                    if (exception is not OperationCanceledException && exception is not RpcException { StatusCode: StatusCode.Cancelled })
                    {
                        // Reached for any failure other than a local cancellation or a gRPC
                        // Cancelled status, for example an RpcException with another status code;
                        // no further events are raised for this request.
                        _logger.Error(exception);
                    }
                }
            }

            return MonitoredTask.ExecuteTask(Action, "Reading historical items...");
        }
    }
}
