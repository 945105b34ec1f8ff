/*
 * Abstract base that takes data pushed by registered data providers, buffers it in a bounded
 * blocking queue and hands each item to the derived class's ShareData on one dedicated worker
 * thread. Start runs OnStart and then creates the cancellation source, the queue and the thread.
 * Stop drains and cancels the queue, then joins the thread. Live-data requests find the one
 * registered provider offering an entity and get a controller from DataConsumerEntityControllers,
 * whose created and removed events are re-raised here. Dispose drops the controllers, after which
 * RegisterDataProvider throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Common.DataServer
{
    public abstract class DataServer : IDataServer
    {
        #region statics

        private static readonly Logger _logger = LoggerProvider.GetLogger("DataServer");

        #endregion

        #region constants

        /// <summary>
        /// Capacity of the consumed-data queue, and also the divisor that turns the queue count
        /// into a percentage for the counter.
        /// </summary>
        private const int QUEUE_SIZE = 256;

        #endregion

        #region fields

        private LimitedSizeBlockingQueue<IConsumedData> _dataSourcesDataBlockingQueue;
        private MonitoredThread _dataSourcesDataQueuerThread;
        private CancellationTokenSource _dataSourcesDataQueuerCancellationTokenSource;
        /// <summary>
        /// Gate read by ConsumeData and by the worker loop; it is set before the thread starts and
        /// cleared in Stop just before Join.
        /// </summary>
        private bool _isConsumerThreadRunning;

        #endregion

        #region events

        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        #endregion

        public abstract IPerformanceCounter QueueLengthCounter { get; }
        public abstract string Name { get; }
        public abstract DataHandlerIdentifier Identifier { get; }
        protected DataConsumerEntityControllers DataConsumerEntityControllers { get; private set; }
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => DataConsumerEntityControllers.ConsumedEntityControllers;

        public abstract TimeSpan MinimumUpdateRate { get; }

        public DataSharingServer DataSharingServer { get; }

        #region construction and destruction

        protected DataServer(DataSharingServer dataSharingServer)
        {
            DataSharingServer = dataSharingServer;
            DataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            // The forwarding lambdas pass on the original sender and arguments, so subscribers see
            // the controllers object as sender.
            DataConsumerEntityControllers.ControllerCreated += (o, a) => ControllerCreated?.Invoke(o, a);
            DataConsumerEntityControllers.ControllerRemoved += (o, a) => ControllerRemoved?.Invoke(o, a);
        }

        protected abstract void OnStart();
        protected abstract void OnStop();
        protected abstract void OnDispose();

        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            // The controllers are null only after Dispose.
            if (DataConsumerEntityControllers == null) throw new InvalidOperationException("Cannot associate a data provider to a diposed data consumer");
            DataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            DataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
        }

        #endregion


        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            // Data that arrives before Start, or after Stop has nulled the queue field, is dropped
            // without notice.
            if (_isConsumerThreadRunning && _dataSourcesDataBlockingQueue != null)
            {
                _dataSourcesDataBlockingQueue.Enqueue(consumedData);
                UpdateQueueLengthCounter();
            }
        }

        public void Start()
        {
            OnStart();

            _dataSourcesDataQueuerCancellationTokenSource = new CancellationTokenSource();
            // A fresh queue is built on each Start, and its name carries the server's Name.
            _dataSourcesDataBlockingQueue = new LimitedSizeBlockingQueue<IConsumedData>(QUEUE_SIZE, "dataSourcesDataBlockingQueue for " + Name);
            _dataSourcesDataQueuerThread = new MonitoredThread(DataConsumerThreadWorker, "DataServerThread", false);
            // This must be set before the thread starts, or the worker's while condition is false
            // and it exits at once.
            _isConsumerThreadRunning = true;
            _dataSourcesDataQueuerThread.Thread.Start();
        }

        public void Stop()
        {
            OnStop();

            // The field is nulled first so ConsumeData stops enqueuing, while the local copy is
            // still drained, cancelled and disposed.
            var dataSourcesDataBlockingQueue = _dataSourcesDataBlockingQueue;
            if (dataSourcesDataBlockingQueue != null)
            {
                _dataSourcesDataBlockingQueue = null;
                dataSourcesDataBlockingQueue.WaitEmptyQueueAndIgnoreIncomingItems();
                // Cancelling after the drain wakes a worker blocked in Dequeue; the worker catches
                // OperationCanceledException or ObjectDisposedException and breaks out of its
                // loop.
                _dataSourcesDataQueuerCancellationTokenSource?.Cancel();
                dataSourcesDataBlockingQueue.Dispose();
            }

            if (_isConsumerThreadRunning)
            {
                _isConsumerThreadRunning = false;
                // Join blocks until the worker has left its loop, so no ShareData call runs after
                // Stop returns.
                _dataSourcesDataQueuerThread.Thread.Join();
            }

            // The source is disposed only after the join, because the worker reads its Token on
            // each Dequeue.
            _dataSourcesDataQueuerCancellationTokenSource?.Dispose();
        }

        public void Dispose()
        {
            OnDispose();
            DataConsumerEntityControllers?.Dispose();
            DataConsumerEntityControllers = null;
        }

        protected bool TryStartLiveData(IDataEntity dataEntity, TimeSpan updateRate, out IDataConsumerDataEntityController entityController)
        {
            if (TryCreateController(dataEntity, out entityController))
            {
                // The requested rate is clamped up to MinimumUpdateRate: with a 100 ms minimum, 20
                // ms becomes 100 ms and 500 ms stays 500 ms.
                entityController.RequiredUpdateRate = updateRate >= MinimumUpdateRate ? updateRate : MinimumUpdateRate;
                entityController.IsUsed = true;
                return true;
            }
        
            _logger.Warning($"TryStartLiveData for {dataEntity.Identifier} but no supported controller available");
            return false;
        }

        private bool TryCreateController(IDataEntity dataEntity, out IDataConsumerDataEntityController entityController)
        {
            // SingleOrDefault throws if two registered providers offer the same identifier; if
            // none does, the result is null and false is returned.
            var providerForDataEntity = DataConsumerEntityControllers.RegisteredDataProviders.SingleOrDefault(p => p.ProvidedEntities.ContainsKey(dataEntity.Identifier));
            if (providerForDataEntity == null)
            {
                entityController = null;
                return false;
            }

            // Controllers created here always use the StandardRateData flag.
            entityController = DataConsumerEntityControllers.GetController(providerForDataEntity, dataEntity.Identifier, DataCreationFlag.StandardRateData);
            return true;
        }

        protected void ChangeLiveDataUpdateRate(IDataConsumerDataEntityController entityController, TimeSpan updateRate)
        {
            entityController.RequiredUpdateRate = updateRate >= MinimumUpdateRate ? updateRate : MinimumUpdateRate;
        }

        protected void StopLiveData(IDataConsumerDataEntityController entityController)
        {
            // Stopping live data disposes the controller, so it must not be reused afterwards.
            entityController.Dispose();
        }

        private void DataConsumerThreadWorker()
        {
            // The worker keeps the queue it started with, so Stop nulling the field does not
            // affect the loop.
            var dataSourcesDataBlockingQueue = _dataSourcesDataBlockingQueue;
            while (_isConsumerThreadRunning)
            {
                IConsumedData consumedData;
                try
                {
                    consumedData = dataSourcesDataBlockingQueue.Dequeue(_dataSourcesDataQueuerCancellationTokenSource.Token);
                    UpdateQueueLengthCounter();
                }
                catch (Exception exception) when (exception is ObjectDisposedException || exception is OperationCanceledException)
                {
                    _logger.Debug(exception, "Queue suddenly stopped being available");
                    break;
                }

                // A failure in ShareData is logged and the loop goes on with the next item.
                try
                {
                    ShareData(consumedData);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Could not deliver data");
                }
            }
        }

        protected abstract void ShareData(IConsumedData inputData);

        private void UpdateQueueLengthCounter()
        {
            if (QueueLengthCounter != null)
            {
                // Integer percentage of capacity: 64 queued items give 64 * 100 / 256 = 25; once
                // Stop has nulled the field, the value is 0.
                QueueLengthCounter.RawValue = (_dataSourcesDataBlockingQueue?.Count ?? 0) * 100 / QUEUE_SIZE;
            }
        }
    }
}
