/*
 * Base for a data server in which providers push consumed data into a bounded blocking queue. A
 * dedicated consumer thread drains that queue and, for each data item, calls ProcessLiveData for
 * every live-data request whose controller asks for it. Subclasses open requests with
 * TryRequestLiveData, which maps a new request Guid to a controller, change their rate with
 * ChangeLiveDataUpdateRate and end them with StopLiveData. That map is shared with the consumer
 * thread under a reader-writer lock. OnInitialize must run before RegisterDataProvider; OnStart
 * builds the queue and thread before StartServer, and OnStop reverses this.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.DataServer;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Threading;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Claims;
using System.Threading;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public abstract partial class DataServer : CoreComponent, IDataServer
    {
        /// <summary>
        /// Capacity of the consumed-data queue, and also the divisor for the queue fill percentage
        /// reported by the counter.
        /// </summary>
        private const int QUEUE_SIZE = 256;

        private DataConsumerEntityControllers _dataConsumerEntityControllers;
        /// <summary>
        /// Maps a live-data request id to its controller. The consumer thread reads it under the
        /// read lock, and entries are only added or removed under the write lock.
        /// </summary>
        private readonly Dictionary<Guid, IDataConsumerDataEntityController> _dataConsumerDataEntityControllers =
            new Dictionary<Guid, IDataConsumerDataEntityController>();
        private readonly IConfigurationManager _configurationManager;
        private LimitedSizeBlockingQueue<IConsumedData> _dataSourcesDataBlockingQueue;
        /// <summary>
        /// Read by ConsumeData to drop incoming data and by the worker loop as its exit condition.
        /// </summary>
        private bool _isConsumerThreadRunning;
        private MonitoredThread _dataSourcesDataQueuerThread;
        /// <summary>
        /// Guards _dataConsumerDataEntityControllers. The recursion policy lets a thread re-enter a
        /// lock mode it already holds.
        /// </summary>
        private ReaderWriterLockSlim _consumersLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private readonly Stopwatch _runningTime = new Stopwatch();
        /// <summary>
        /// Returns the name of the data server
        /// </summary>
        public abstract string Name { get; }

        public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

        /// <summary>
        /// Returns the type of data consumed
        /// </summary>
        public abstract DataCreationFlag ConsumedDataType { get; }

        /// <summary>
        /// Floor for every requested update rate; any faster request is raised to this value.
        /// </summary>
        public virtual TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;

        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers
        {
            get { return this._dataConsumerEntityControllers.ConsumedEntityControllers; }
        }

        public string ProviderName { get { return this.Name; } }

        protected IHistoricalDataManager HistoricalDataManager { get; }

        protected virtual IPerformanceCounter DataServerQueueLengthCounter { get; }

        public LantariaConfiguration ActiveConfiguration
        {
            get { return this._configurationManager.ActiveConfiguration; }
        }

        protected DataServer(IConfigurationManager configurationManager, IHistoricalDataManager historicalDataManager)
        {
            this.HistoricalDataManager = historicalDataManager;
            this._configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
        }

        /// <summary>
        /// The collection's events are re-raised from this server's events, keeping the collection
        /// as the sender.
        /// </summary>
        protected override void OnInitialize()
        {
            this._dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            this._dataConsumerEntityControllers.ControllerCreated += (c, a) => this.ControllerCreated?.Invoke(c, a);
            this._dataConsumerEntityControllers.ControllerRemoved += (c, a) => this.ControllerRemoved?.Invoke(c, a);
        }

        protected override void OnUninitialize()
        {
            this._dataConsumerEntityControllers?.Dispose();
            this._dataConsumerEntityControllers = null;
        }

        /// <summary>
        /// Returns false without starting anything when CheckServerCanRun fails. If setup throws,
        /// the error is logged and false is returned instead of propagating the exception.
        /// </summary>
        protected sealed override bool OnStart()
        {
            if (this.CheckServerCanRun())
            {
                try
                {
                    this._runningTime.Start();
                    // The queue must exist before the thread starts, because the worker copies the
                    // field once at startup.
                    this._dataSourcesDataBlockingQueue = new LimitedSizeBlockingQueue<IConsumedData>(QUEUE_SIZE, $"{this.Name}");
                    this.RegisterQueueEvents(this._dataSourcesDataBlockingQueue);
                    this._dataSourcesDataQueuerThread =
                        new MonitoredThread(this.DataConsumerThreadWorker, "Lantaria.Server.DataConsumer.Worker");
                    // Set before the thread starts; otherwise the worker's loop condition would be
                    // false and it would exit at once.
                    this._isConsumerThreadRunning = true;
                    this._dataSourcesDataQueuerThread.Thread.Start();
                    this.StartServer();
                    return true;
                }
                catch (Exception e)
                {
                    _logger.Error($"Error in {nameof(this.OnStart)}.",e);
                }
            }
            return false;
        }

        protected abstract void StartServer();

        /// <summary>
        /// Shutdown order: the subclass server stops first, then request controllers are disposed,
        /// then the queue is drained and disposed, and finally the worker thread is joined.
        /// </summary>
        protected override void OnStop()
        {
            this.StopServer();

            this.ClearEntityControllers();
            this._runningTime.Stop();
            if (this._dataSourcesDataBlockingQueue != null)
            {
                this.UnregisterQueueEvents(this._dataSourcesDataBlockingQueue);
                // Pending items are drained before disposal. Disposal then ends the worker's
                // blocking Dequeue, which it handles as its exit signal.
                this._dataSourcesDataBlockingQueue.WaitEmptyQueueAndIgnoreIncomingItems();
                this._dataSourcesDataBlockingQueue.Dispose();
                this._dataSourcesDataBlockingQueue = null;
            }
            if (this._dataSourcesDataQueuerThread != null)
            {
                // Clearing the flag before Join stops the loop even when the worker has just
                // finished an item rather than being blocked in Dequeue.
                this._isConsumerThreadRunning = false;
                this._dataSourcesDataQueuerThread.Thread.Join();
                this._dataSourcesDataQueuerThread = null;
            }
        }

        protected abstract void StopServer();

        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;
        public event EventHandler MinimumUpdateRateChanged;

        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            // Throws before OnInitialize has run or after OnUninitialize, because the controller
            // collection does not exist then.
            if (this._dataConsumerEntityControllers == null)
            {
                throw new InvalidOperationException($"{nameof(this._dataConsumerEntityControllers)} is null, Is the server started?");
            }
            this._dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            // Unlike registration, unregistering when the collection is absent is silently
            // ignored.
            this._dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
        }

        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            // Data that arrives before start or after stop is dropped without notice.
            if (this._isConsumerThreadRunning && this._dataSourcesDataBlockingQueue != null)
            {
                this._dataSourcesDataBlockingQueue.Enqueue(consumedData);
                this.UpdatePostProcessorQueueLengthCounter();
            }
        }

        protected abstract void ProcessLiveData(Guid liveDataRequest, ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem lantariaDataItem);

        protected virtual bool CheckServerCanRun()
        {
            return ActiveConfiguration != null;
        }

        /// <summary>
        /// On success requestId identifies the new request for later rate changes and StopLiveData.
        /// On failure requestId still holds a fresh Guid that is not registered anywhere.
        /// </summary>
        protected bool TryRequestLiveData(IDataEntity dataEntity, TimeSpan updateRate, out Guid requestId)
        {
            IDataConsumerDataEntityController controller;

            if (this.TryCreateController(dataEntity, out requestId, out controller))
            {
                // Example: with MinimumUpdateRate at 100 ms, a requested 20 ms becomes 100 ms,
                // while 500 ms is kept.
                controller.RequiredUpdateRate = updateRate >= this.MinimumUpdateRate ? updateRate : this.MinimumUpdateRate;
                controller.IsUsed = true;

                return true;
            }

            _logger.Warning($"Unable to create controller no provider for {dataEntity.Identifier}");
            return false;
        }

        protected void ChangeLiveDataUpdateRate(Guid requestId, TimeSpan updateRate)
        {
            // A read lock is enough here because only a property of an existing controller
            // changes, not the map itself.
            this._consumersLock.EnterReadLock();
            try
            {
                if (this._dataConsumerDataEntityControllers.TryGetValue(requestId, out IDataConsumerDataEntityController controller))
                {
                    controller.RequiredUpdateRate = updateRate >= this.MinimumUpdateRate ? updateRate : this.MinimumUpdateRate;
                }
                else
                {
                    _logger.Warning($"Unable to find controller for {requestId}.");
                }
            }
            finally
            {
                this._consumersLock.ExitReadLock();
            }
        }

        protected void StopLiveData(Guid requestId)
        {
            // The lookup takes an upgradeable read lock so it does not block the consumer thread;
            // the exclusive write lock is taken only when there is an entry to remove.
            this._consumersLock.EnterUpgradeableReadLock();
            try
            {
                if (this._dataConsumerDataEntityControllers.TryGetValue(requestId, out IDataConsumerDataEntityController controller))
                {
                    this._consumersLock.EnterWriteLock();
                    try
                    {
                        this._dataConsumerDataEntityControllers.Remove(requestId);
                        // Removal happens before disposal, so the consumer thread cannot reach a
                        // disposed controller once it gets the read lock back.
                        controller.Dispose();

                        _logger.Debug($"Stop requested live data {requestId}");
                    }
                    finally
                    {
                        this._consumersLock.ExitWriteLock();
                    }
                }
                else
                {
                    _logger.Warning($"Requested to stop unknown live data request Id: {requestId}");
                }
            }
            finally
            {
                this._consumersLock.ExitUpgradeableReadLock();
            }
        }
        private void DataConsumerThreadWorker()
        {
            // The queue reference is copied so that OnStop setting the field to null cannot affect
            // the running loop.
            var dataSourcesDataBlockingQueue = this._dataSourcesDataBlockingQueue;
            while (this._isConsumerThreadRunning)
            {
                IConsumedData consumedData;
                try
                {
                    // Blocks until an item arrives, because no cancellation token is passed. Only
                    // disposing the queue interrupts the wait.
                    consumedData = dataSourcesDataBlockingQueue.Dequeue(CancellationToken.None);
                    this.UpdatePostProcessorQueueLengthCounter();                    
                }
                catch (ObjectDisposedException e)
                {
                    _logger.Debug(e, "Queue disposed.");
                    break;
                }

                // The read lock is held across the whole dispatch, so requests cannot be added or
                // removed while the map is being enumerated. Exceptions from processing are logged
                // and the loop carries on with the next item.
                this._consumersLock.EnterReadLock();
                try
                {
                    // Every data item is checked against every request, so the cost grows with the
                    // number of items times the number of requests.
                    foreach (var lantariaDataItem in consumedData.Data)
                    {
                        foreach (var dataConsumerController in this._dataConsumerDataEntityControllers)
                        {
                            if (dataConsumerController.Value.AskedByConsumer(consumedData.DataCreationFlag, lantariaDataItem))
                            {
                                this.ProcessLiveData(dataConsumerController.Key, lantariaDataItem);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    _logger.Error(e, $"Exception in {nameof(this.DataConsumerThreadWorker)}");
                }
                finally
                {
                    this._consumersLock.ExitReadLock();
                }
            }
        }

        private void UpdatePostProcessorQueueLengthCounter()
        {
            if (this.DataServerQueueLengthCounter != null)
            {
                // Reports the fill level as a whole-number percentage of capacity. For example, 64
                // queued items give 64 * 100 / 256 = 25, and an absent queue counts as 0.
                this.DataServerQueueLengthCounter.RawValue =
                   (this._dataSourcesDataBlockingQueue?.Count ?? 0) * 100 / QUEUE_SIZE;
            }
        }

        private void RegisterQueueEvents(LimitedSizeBlockingQueue<IConsumedData> queue)
        {
            queue.QueueLimitReached += this.OnQueueCapacityReached;
            queue.QueueFreeThresholdReached += this.OnQueueFreeThresholdReached;
        }

        private void UnregisterQueueEvents(LimitedSizeBlockingQueue<IConsumedData> queue)
        {
            queue.QueueLimitReached -= this.OnQueueCapacityReached;
            queue.QueueFreeThresholdReached -= this.OnQueueFreeThresholdReached;
        }

        private void OnQueueFreeThresholdReached(LimitedSizeBlockingQueue<IConsumedData> loggingQueue, string message)
        {
        }

        private void OnQueueCapacityReached(LimitedSizeBlockingQueue<IConsumedData> loggingQueue, string message)
        {
        }

        /// <summary>
        /// Looks up the single registered provider that lists the entity and registers a controller
        /// from it under a new request id. SingleOrDefault throws InvalidOperationException if more
        /// than one provider lists the entity; that exception is not caught here.
        /// </summary>
        private bool TryCreateController(IDataEntity dataEntity, out Guid requestId, out IDataConsumerDataEntityController controller)
        {
            this._consumersLock.EnterUpgradeableReadLock();
            try
            {
                requestId = Guid.NewGuid();

                var provider = this._dataConsumerEntityControllers.RegisteredDataProviders.SingleOrDefault(p => p.ProvidedEntities.ContainsKey(dataEntity.Identifier));

                if (provider != null)
                {
                    // The write lock is held only for getting the controller and inserting it into
                    // the map.
                    this._consumersLock.EnterWriteLock();
                    try
                    {
                        // Live-data requests always use StandardRateData controllers.
                        controller = this._dataConsumerEntityControllers.GetController(provider, dataEntity.Identifier, DataCreationFlag.StandardRateData);
                        this._dataConsumerDataEntityControllers[requestId] = controller;
                        return true;
                    }
                    finally
                    {
                        this._consumersLock.ExitWriteLock();
                    }
                }

                _logger.Warning($"Did not find provider providing {dataEntity.GetStringHierarchy(ConfigurationView.Hardware)}.");
                controller = null;
                return false;
            }
            finally
            {
                this._consumersLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Disposes every request controller and empties the map under the write lock. It is called
        /// from OnStop after StopServer has run.
        /// </summary>
        private void ClearEntityControllers()
        {
            this._consumersLock.EnterWriteLock();
            try
            {
                this._dataConsumerDataEntityControllers.ForEach(c => c.Value.Dispose());
                this._dataConsumerDataEntityControllers.Clear();
            }
            finally
            {
                this._consumersLock.ExitWriteLock();
            }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataServer));
    }
}
