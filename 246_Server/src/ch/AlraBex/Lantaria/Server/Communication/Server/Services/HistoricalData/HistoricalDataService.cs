/*
 * Serves historical data to remote clients in three ways: one-shot queries (availability, data
 * range, count), a streamed read that pushes batches through a bounded channel, and a pull-style
 * reader that a client opens, reads in chunks and closes by id. Streamed reads run as background
 * tasks kept in _runningTasks by request id, so CancelRequest and Dispose can signal them and wait
 * for them. Pull readers stay in _dataReaders until CloseItemReader or Dispose disposes them.
 * Data-reading requests first pass CheckLicense, which skips validation for a category whose
 * permission flag the licence-change handler has set to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using Channel = System.Threading.Channels.Channel;
using System.Threading.Tasks;
using Grpc.Core;
using ProtoBuf.Grpc;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.HistoricalData
{
    public partial class HistoricalDataService : ch.AlraBex.Lantaria.Communication.Service, IHistoricalDataService
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("historicalData conversion");

        private readonly IHistoricalDataManager _historicalDataManager;
        private readonly DataEntityCache _dataEntityCache;

        /// <summary>
        /// Open pull readers, keyed by the id that OpenReader returns and guarded by locking the
        /// dictionary itself; each one is disposed when CloseItemReader removes it or Dispose
        /// clears the dictionary.
        /// </summary>
        private readonly Dictionary<Guid, ILantariaDataReader> _dataReaders;
        /// <summary>
        /// Streams in progress, keyed by the client's RequestId, each holding the server-side token
        /// source and the producing task; the producer removes its own entry in its finally block.
        /// A RequestId that is still running makes Add throw when it is reused.
        /// </summary>
        private readonly Dictionary<Guid, (CancellationTokenSource CancellationTokenSource, Task Task)> _runningTasks;
        /// <summary>
        /// Serialises licence checks with flag updates, so a check never sees one flag updated and
        /// the other not.
        /// </summary>
        private readonly object _licensingLock;
        /// <summary>
        /// Static, so shared by every instance; while false, every check for Collected data
        /// validates against LicenseManager.
        /// </summary>
        private static bool _canReadDynamicData;
        /// <summary>
        /// Same role as the dynamic flag, but for SinglePoint data.
        /// </summary>
        private static bool _canReadStaticData;

        internal IHistoricalDataManager HistoricalDataManager => this._historicalDataManager;

        public GetDataAvailabilityReply GetDataAvailability(GetDataAvailabilityRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(this.GetDataAvailability), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }
                return new GetDataAvailabilityReply(this._historicalDataManager.GetDataAvailability(request.Filter));
            });
        }

        public TryGetDataRangeReply TryGetDataRange()
        {
            return this.ExecuteServerMethodSafely(nameof(this.TryGetDataRange), () =>
            {
                // The reply carries both the out value and the flag, so a client must test success
                // before using the range.
                var success = this._historicalDataManager.TryGetDataRange(out var dataRange);
                return new TryGetDataRangeReply(dataRange, success);
            });
        }

        public IAsyncEnumerable<GetDataAsyncReply> GetDataAsync(GetDataAsyncRequest request, CallContext context = default(CallContext))
        {
            // Returns at once with the reading end of a channel, while a background producer fills
            // it.
            return this.ExecuteServerMethodSafely(nameof(GetDataAsync), () => { 
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // The licence check runs before any channel or task exists, so an unlicensed
                // filter fails the call without registering a stream.
                this.CheckLicense(request.Filter);

                // With capacity 10 and Wait mode, WriteAsync suspends the producer once ten
                // replies are unread, which bounds memory when the client is slow; single writer
                // and single reader match the one producer and one enumerator.
                var responsesBuffer = Channel.CreateBounded<GetDataAsyncReply>(new BoundedChannelOptions(10)
                {
                    FullMode = BoundedChannelFullMode.Wait,
                    SingleWriter = true,
                    SingleReader = true,
                    AllowSynchronousContinuations = true,
                });

                // Separate from the client's call token, so CancelRequest and Dispose can stop the
                // stream from the server side.
                var serverCancellationTokenSource = new CancellationTokenSource();

                // Starting and registering under one lock means the producer's finally block,
                // which takes the same lock to Remove, cannot run before Add.
                lock (this._runningTasks)
                {
                    var task = MonitoredTask.ExecuteTask(RunNoWait, "_runningTasks");
                    this._runningTasks.Add(request.RequestId, (serverCancellationTokenSource, task));
                }

                return responsesBuffer.AsAsyncEnumerable(context.CancellationToken);

                // Normal packet order is FirstPacket with no data, then IntermediatePackets with
                // items, a final IntermediatePacket with the remainder, and a LastPacket; a
                // CancelPacket or ErrorPacket ends the sequence instead.
                async void RunNoWait()
                {
                    // Incremented after FirstPacket and each IntermediatePacket, but Last, Cancel
                    // and Error reuse the current value. For example, two flushes inside the loop
                    // give First=1, Intermediate=2 and 3, remainder=4, Last=5.
                    var packetNumber = 1;
                    try
                    {
                        var updatePeriod = TimeSpan.FromSeconds(1);
                        // The using block disposes the reader on normal exit, on early return and
                        // on exceptions.
                        using (var readerSummaries = this._historicalDataManager.GetDataReader(request.Filter, false))
                        {
                            await this.WriteDataOnStream(responsesBuffer, null, null, DataPacketIdentifier.FirstPacket,
                                packetNumber++, context.CancellationToken);
                            // Time of the last flush; the one-second batching rule measures from
                            // here.
                            var start = LantariaEnvironment.Instance.Now;

                            var items = new List<ILantariaDataItem>();
                            long totalsize = 0;
                            while (readerSummaries.TryRead(out var itemSummary))
                            {
                                // Checked once for each item read. Either token ends the stream
                                // with a CancelPacket, and the finally block still removes the
                                // entry and completes the writer.
                                if (context.CancellationToken.IsCancellationRequested ||
                                    serverCancellationTokenSource.Token.IsCancellationRequested)
                                {
                                    _logger.Debug("Cancellation requested from either server or client");
                                    await this.WriteDataOnStream(responsesBuffer, null, null,
                                        DataPacketIdentifier.CancelPacket, packetNumber,
                                        context.CancellationToken);
                                    return;
                                }

                                items.Add(itemSummary);
                                // Only items with a measurement add to the size total; others join
                                // the batch without counting.
                                if (itemSummary.HasMeasurement)
                                {
                                    totalsize += itemSummary.DataSize;
                                }
                                // Flushes when the size total reaches 500000 or more than one
                                // second has passed since the last flush. For example, items of
                                // 200000 each flush after the third, at 600000. The time test only
                                // runs when an item arrives, so a slow reader produces no empty
                                // timed batches.
                                if (totalsize >= 500000 || LantariaEnvironment.Instance.Now - start > updatePeriod)
                                {
                                    await this.WriteDataOnStream(responsesBuffer, items, null,
                                        DataPacketIdentifier.IntermediatePacket, packetNumber++, context.CancellationToken);
                                    start = LantariaEnvironment.Instance.Now;
                                    // Allocating a new list, rather than clearing this one, leaves
                                    // the list handed to the previous reply untouched.
                                    items = new List<ILantariaDataItem>();
                                    totalsize = 0;
                                }
                            }

                            // Sent even when the list is empty, so on normal completion at least
                            // one IntermediatePacket follows FirstPacket.
                            await this.WriteDataOnStream(responsesBuffer, items, null, DataPacketIdentifier.IntermediatePacket,
                                packetNumber++, context.CancellationToken);
                        // Decimation information is read while still inside the using block,
                        // before the reader is disposed.
                        await this.WriteDataOnStream(responsesBuffer, null, readerSummaries.DecimationInformation,
                            DataPacketIdentifier.LastPacket, packetNumber, context.CancellationToken);
                        }
                    }
                    catch (Exception ex)
                    {
                        switch (ex)
                        {
                            // Cancellation that arrives as one of these two exception types is
                            // reported the same way as the in-loop check.
                            case RpcException { StatusCode: StatusCode.Cancelled }:
                            case TaskCanceledException:
                                _logger.Debug("Cancellation requested from either server or client");
                                await this.WriteDataOnStream(responsesBuffer, null, null,
                                    DataPacketIdentifier.CancelPacket, packetNumber, context.CancellationToken);
                                break;

                            default:
                                // Any other failure sends an ErrorPacket first and then logs the
                                // exception.
                                await this.WriteDataOnStream(responsesBuffer, null, null, DataPacketIdentifier.ErrorPacket,
                                    packetNumber, context.CancellationToken);
                                _logger.Error(ex);
                                break;
                        }
                    }
                    finally
                    {
                        lock (this._runningTasks) this._runningTasks.Remove(request.RequestId);
                        // Completing the writer lets the client's enumeration end once it has
                        // drained the buffered replies.
                        responsesBuffer.Writer.Complete();
                    }
                }
            });
        }

        /// <summary>
        /// Blocks the caller until the stream's task finishes. An unknown id leaves runningTask at
        /// its default, with both parts null, so nothing is cancelled.
        /// </summary>
        public void CancelRequest(CancelRequest request)
        {
            (CancellationTokenSource CancellationTokenSource, Task Task) runningTask;
            // Only the lookup is locked; waiting happens outside, because the task's finally block
            // needs this lock to remove its entry.
            lock (this._runningTasks)
            {
                this._runningTasks.TryGetValue(request.RequestId, out runningTask);
            }

            (var source, var task) = runningTask;
            if (source != null || task != null)
            {
                source.Cancel();
                task.Wait();
            }
        }

        /// <summary>
        /// The returned Guid is the handle for TryReadData and CloseItemReader; the reader stays
        /// open until it is closed or the service is disposed.
        /// </summary>
        public OpenReaderReply OpenReader(OpenReaderRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(this.OpenReader), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                this.CheckLicense(request.Filter);

                lock (this._dataReaders)
                {
                    var guid = Guid.NewGuid();

                    var reader = this._historicalDataManager.GetDataReader(request.Filter, false);
                    this._dataReaders.Add(guid, reader);

                    return new OpenReaderReply(guid);
                }
            });
        }

        /// <summary>
        /// Reads up to NumberOfItemsToRead items and stops at the first failed TryRead. With 30
        /// items left, a request for 100 returns those 30 with true, and the next call returns an
        /// empty list with false. An unknown id returns false with a null list, and a request for
        /// zero returns false.
        /// </summary>
        public TryReadDataReply TryReadData(TryReadDataRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(this.TryReadData), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                if (request.NumberOfItemsToRead < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(request), request.NumberOfItemsToRead, "The number of items to read must not be negative.");
                }

                var readItems = new List<ILantariaDataItem>();
                ILantariaDataReader reader;
                // Only the lookup is under the lock; the reading itself happens outside it.
                lock (_dataReaders)
                {
                    if (!_dataReaders.TryGetValue(request.ReaderId, out reader))
                    {
                        return new TryReadDataReply(false, null);
                    }
                }

                for (var i = 0; i < request.NumberOfItemsToRead; i++)
                {
                    if (reader.TryRead(out var item))
                    {
                        readItems.Add(item);
                    }
                    else
                    {
                        break;
                    }
                }

                return new TryReadDataReply(readItems.Any(), readItems);
            });
        }

        /// <summary>
        /// An unknown id returns without error, so closing the same id twice does nothing the
        /// second time.
        /// </summary>
        public void CloseItemReader(CloseItemReaderRequest request)
        {
            this.ExecuteServerMethodSafely(nameof(this.CloseItemReader), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                ILantariaDataReader reader;
                lock (this._dataReaders)
                {
                    if (!this._dataReaders.TryGetValue(request.ReaderId, out reader))
                    {
                        return;
                    }

                    this._dataReaders.Remove(request.ReaderId);
                }

                // Disposed outside the lock and after removal, so no other call can still look the
                // reader up.
                reader.Dispose();
            });
        }

        public GetDataCountReply GetDataCount(GetDataCountRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(this.GetDataCount), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                this.CheckLicense(request.Filter);

                return new GetDataCountReply(this._historicalDataManager.GetDataCount(request.Filter));
            });
        }

        /// <summary>
        /// Unsubscribes the licence handler, cancels and waits for streams, then disposes pull
        /// readers; any exception is logged rather than rethrown.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _logger.Debug("Disposing HistoricalDataService");
            try
            {
                LicenseManager.LicenseStateChanged -= OnLicenseStateChanged;
                this.CancelAllRequests();
                lock (this._dataReaders)
                {
                    this._dataReaders.Values.ForEach(r => r.Dispose());
                    this._dataReaders.Clear();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Wraps one packet in a reply; the await suspends while the channel is full and honours
        /// the given token.
        /// </summary>
        private async Task WriteDataOnStream(Channel<GetDataAsyncReply> streamChannel, IEnumerable<ILantariaDataItem>? dataItems, IEnumerable<DecimationInformation>? decimationInformation, DataPacketIdentifier packetIdentifier, int packetNumber, CancellationToken token)
        {
            await streamChannel.Writer.WriteAsync(new GetDataAsyncReply(dataItems, decimationInformation, packetIdentifier, packetNumber), token);
        }

        /// <summary>
        /// Takes a snapshot under the lock, so finishing tasks can remove themselves while being
        /// waited on. Waiting in parallel lets the five-second limits overlap instead of adding up
        /// per stream.
        /// </summary>
        private void CancelAllRequests()
        {
            List<KeyValuePair<Guid, (CancellationTokenSource CancellationTokenSource, Task Task)>> runningTasksCopy;
            lock (this._runningTasks)
            {
                runningTasksCopy = this._runningTasks.ToList();
            }

            Parallel.ForEach(runningTasksCopy, t =>
            {
                t.Value.CancellationTokenSource.Cancel();
                t.Value.Task.Wait(TimeSpan.FromSeconds(5));
            });
        }

        /// <summary>
        /// Entity categories are deduplicated, so each one is checked once, and a filter with no
        /// matching entities checks nothing. A LicenseException without feature information is
        /// rethrown at once. A single feature failure rethrows the original exception, and two or
        /// more are combined into one LicenseException listing every product and feature.
        /// </summary>
        private void CheckLicense(DataFilter filter)
        {
            var categories = new HashSet<DataCategory>();
            foreach (var id in filter.EntityIdentifiers)
            {
                if (TryGetEntityCategory(id, out var category))
                    categories.Add(category);
            }

            List<LicenseException.ErrorItem> notLicensedFeatures = new List<LicenseException.ErrorItem>();
            LicenseException? lastException = null;
            foreach (var category in categories)
            {
                try
                {
                    CheckLicenseForDataCategory(category);
                }
                catch (LicenseException e)
                {
                    if (e.ContainsFeatureInformation)
                    {
                        lastException = e;
                        notLicensedFeatures.Add(new LicenseException.ErrorItem(e.ProductGuid, e.ProductFeature));
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            if (lastException != null)
            {
                if (notLicensedFeatures.Count == 1) throw lastException;
                
                throw new LicenseException(notLicensedFeatures.ToArray(), Properties.Resources.ResourceManager, "Strings.LicensingFailure.MultipleFeatures");
            }
        }

        /// <summary>
        /// Collected data needs DynamicDataOutput and DynamicDataRead, and SinglePoint data needs
        /// DynamicDataOutput and StaticDataOutput; any other category is not checked here.
        /// </summary>
        private void CheckLicenseForDataCategory(DataCategory category)
        {
            lock (_licensingLock)
            {
                if (category == DataCategory.Collected && !_canReadDynamicData)
                {
                    _logger.Warning("Checking licensing of dynamic data.");
                    LicenseManager.Validate(LantariaProductInfoParser.Instance, ProductFeatures.DynamicDataOutput);
                    LicenseManager.Validate(LantariaProductInfoParser.Instance, ProductFeatures.DynamicDataRead);
                }
                else if (category == DataCategory.SinglePoint && !_canReadStaticData)
                {
                    _logger.Warning("Checking licensing of static data.");
                    LicenseManager.Validate(LantariaProductInfoParser.Instance, ProductFeatures.DynamicDataOutput);
                    LicenseManager.Validate(LantariaProductInfoParser.Instance, ProductFeatures.StaticDataOutput);
                }
            }
        }

        /// <summary>
        /// Recomputes both flags on each licence change. Without DynamicDataOutput both become
        /// false, since each category also needs it. A LicenseException clears both, so later
        /// checks fall back to full validation.
        /// </summary>
        private void OnLicenseStateChanged(object sender, LicenseStateChangedEventArgs e)
        {
            lock (_licensingLock)
            {
                try
                {
                    if (LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, ProductFeatures.DynamicDataOutput))
                    {
                        _canReadDynamicData = LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, ProductFeatures.DynamicDataRead);
                        _canReadStaticData = LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, ProductFeatures.StaticDataOutput);            
                    }
                    else
                    {
                        _canReadDynamicData = false;
                        _canReadStaticData = false;
                    }
                }
                catch (LicenseException)
                {
                    _canReadDynamicData = false;
                    _canReadStaticData = false;
                }
            }
        }
    }
    
    public partial class HistoricalDataService
    {
        public HistoricalDataService(ICoreManager coreManager)
        {
            var configurationManager = coreManager.GetManager<IConfigurationManager>();
            this._historicalDataManager = coreManager.GetManager<IHistoricalDataManager>();
            // A delegate is passed rather than the configuration itself, so the cache can obtain
            // whichever configuration is active when it asks.
            this._dataEntityCache = new DataEntityCache(() => configurationManager.ActiveConfiguration, configurationManager.GetConfiguration);

            this._dataReaders = new Dictionary<Guid, ILantariaDataReader>();
            this._runningTasks = new Dictionary<Guid, (CancellationTokenSource, Task)>();
            this._licensingLock = new object();
            // Subscribed last, after _licensingLock exists, because the handler locks it; until
            // the first event, the static flags keep their current values.
            LicenseManager.LicenseStateChanged += this.OnLicenseStateChanged;
        }
    }
}
