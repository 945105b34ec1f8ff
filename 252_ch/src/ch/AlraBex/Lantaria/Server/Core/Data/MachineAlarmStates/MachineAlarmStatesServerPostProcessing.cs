/*
 * Sits between upstream data providers and downstream consumers. Incoming data is put on a bounded
 * blocking queue, and a dedicated worker thread passes each item to alarm-state item providers,
 * one per active machine-states container owner found in the active configuration. The state
 * notifications those providers raise are forwarded downstream. While a batch is being processed
 * they are buffered and then published grouped by end timestamp in ascending order; otherwise they
 * are published at once. Two optional system-generated event entities report the queue reaching
 * its limit and falling back to its free threshold. The expected call order is OnInitialize,
 * OnStart, OnStop and then OnUninitialize.
 */
#region using directives

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Server.Core.Data.MachineStates.Runtime.Entity;

#endregion

namespace ch.AlraBex.Lantaria.Server.Core.Data.MachineAlarmStates
{
    internal class MachineAlarmStatesServerPostProcessing
        : CoreComponent, IServerPostProcessing
    {
        public MachineAlarmStatesServerPostProcessing(IConfigurationManager configurationManager)
        {
            this._configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
        }

        /// <summary>
        /// Fixed identifier stamped as the source on every ConsumedData this component creates,
        /// whether it is a state batch or a queue event.
        /// </summary>
        public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(new Guid("E05A6D17-68E2-44FF-9AC4-D8B7D6C54F38"));

        public TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;

        public string Name { get; } = "Machine Alarm States";

        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        public event EventHandler MinimumUpdateRateChanged;
        
        /// <summary>
        /// Null until OnInitialize runs. Both of its branches assign it, so OnStart uses null to
        /// detect that initialization never happened.
        /// </summary>
        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; private set; }

        /// <summary>
        /// Tracks the upstream providers and the controllers for the entities consumed from them.
        /// Created in OnInitialize and disposed and nulled in OnUninitialize; RegisterDataProvider
        /// throws while it is null.
        /// </summary>
        protected DataConsumerEntityControllers DataConsumerEntityControllers { get; private set; }

        /// <summary>
        /// This class never assigns it, so it stays null unless a derived class overrides it, and
        /// the queue-length update then does nothing.
        /// </summary>
        protected virtual IPerformanceCounter PostProcessorQueueLengthCounter { get; }

        public string ProviderName => this.Name;

        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers
            => this.DataConsumerEntityControllers.ConsumedEntityControllers;
        
        /// <summary>
        /// Gates both ConsumeData and the worker loop. OnStart sets it before starting the thread
        /// so the loop does not exit on its first check.
        /// </summary>
        private bool isConsumerThreadRunning;

        private MonitoredThread dataSourcesDataQueuerThread;
        private CancellationTokenSource dataSourcesDataQueuerCancellationTokenSource;
        private LimitedSizeBlockingQueue<IConsumedData> dataSourcesDataBlockingQueue;
        private DataProviderEntityControllers dataProviderEntityControllers;

        /// <summary>
        /// Besides holding the providers, this list is the lock that serialises controller setup,
        /// teardown and the per-item processing pass.
        /// </summary>
        private readonly List<AlarmStateEntityItemsProvider> _machineAlarmStatesControllers = new();
        /// <summary>
        /// Holds notifications raised during ProcessData until the pass ends. Always accessed under
        /// its own lock.
        /// </summary>
        private readonly List<StateItemNotification> _receivedStateItemNotifications = new();
        /// <summary>
        /// Entity controllers subscribed in OnStart, kept so that OnStop can detach exactly those
        /// handlers.
        /// </summary>
        private readonly List<IDataProviderEntityController> _stateEntityControllers = new();

        /// <summary>
        /// Written by the worker thread around each processing pass and read inside the
        /// notification handler to choose between buffering and immediate publishing.
        /// </summary>
        private bool _isProcessingData;
        private readonly IConfigurationManager _configurationManager;
        private ILantariaSystemGeneratedEventEntity _capacityReachedEventEntity;
        private ILantariaSystemGeneratedEventEntity _capacityFreeEntity;
        /// <summary>
        /// Used as the queue capacity and as the denominator of the queue-fill percentage.
        /// </summary>
        private const int QUEUE_SIZE = 1024;

        public DataCreationFlag ConsumedDataType { get; } = DataCreationFlag.StandardRateData;
        public override ComponentIdentifier ComponentId { get; } = PostProcessorsIdentifiers.MachineAlarmsStatesPostProcessing;

        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } =
        [
            ComponentIdentifierProvider.ConfigurationManager
        ];

        protected override void OnInitialize()
        {
            this.DataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            // Re-raises the inner collection's events with the original sender and arguments, so
            // subscribers see them as this component's events.
            this.DataConsumerEntityControllers.ControllerCreated += (o, a) => this.ControllerCreated?.Invoke(o, a);
            this.DataConsumerEntityControllers.ControllerRemoved += (o, a) => this.ControllerRemoved?.Invoke(o, a);

            var activeConfiguration = this._configurationManager.ActiveConfiguration;

            var generatedEntities = new Dictionary<ILantariaEntityIdentifier, ILantariaEntity>();
            
            if (activeConfiguration is not null)
            {
                if (activeConfiguration.Server is not null)
                {
                    // Takes the first server event entity with the matching definition. The `as`
                    // cast yields null if that entity is not system-generated, and a null entity
                    // leaves the matching queue event unregistered.
                    this._capacityReachedEventEntity = activeConfiguration.Server.EventEntities
                                                                          .FirstOrDefault(ee => Equals(ee.Definition, EventDefinitionsProvider.MachineAlarmStategQueueCapacityReached))
                                                        as ILantariaSystemGeneratedEventEntity;

                    this._capacityFreeEntity = activeConfiguration.Server.EventEntities
                                                                 .FirstOrDefault(ee => Equals(ee.Definition,
                                                                                              EventDefinitionsProvider.MachineAlarmStateQueueFreeThresholdReached))
                                               as ILantariaSystemGeneratedEventEntity;
                }

                if (this._capacityReachedEventEntity is not null)
                {
                    // Dictionary.Add throws on a duplicate identifier, so each event entity must
                    // be distinct from every other provided entity.
                    generatedEntities.Add(this._capacityReachedEventEntity.Identifier, this._capacityReachedEventEntity);
                }

                if (this._capacityFreeEntity is not null)
                {
                    generatedEntities.Add(this._capacityFreeEntity.Identifier, this._capacityFreeEntity);
                }

                lock (this._machineAlarmStatesControllers)
                {
                    // ToArray materialises the matches before any provider is built. Each
                    // provider's StatesCreated is hooked here and unhooked in OnUninitialize.
                    foreach (var machineStatesContainerOwner in activeConfiguration
                                                               .FindAll(i => i is IMachineStatesContainerOwner
                                                                                 && i.IsActive, true, true)
                                                               .Cast<IMachineStatesContainerOwner>()
                                                               .ToArray())
                    {
                        var controller = new AlarmStateEntityItemsProvider(machineStatesContainerOwner);
                        controller.StatesCreated += this.OnMachineAlarmStatesControllerStatesCreated;
                        this._machineAlarmStatesControllers.Add(controller);
                    }

                    // The entities from all providers are merged with Add, so an identifier
                    // repeated across providers or clashing with an event entity makes
                    // initialization throw.
                    this._machineAlarmStatesControllers.SelectMany(m => m.ProvidedEntities)
                        .ForEach(e => generatedEntities.Add(e.Identifier, e));

                    this.ProvidedEntities = generatedEntities;

                    // GetSourceDataControllers is handed over as the callback that resolves, for
                    // each provided entity, the upstream controllers it depends on.
                    this.dataProviderEntityControllers = new DataProviderEntityControllers(this, this.ProvidedEntities,
                                                                                           this.GetSourceDataControllers);

                    _logger.Information("Machine Alarm States server post processing with {0} machine state item controllers intialized.", 
                                             this._machineAlarmStatesControllers.Count);
                }
            }
            else
            {
                // Without a configuration the provided entities are empty and the provider-side
                // controllers stay null, so RegisterDataConsumer will throw.
                this.ProvidedEntities = generatedEntities;
                _logger.Information("Machine States server post processing not intialized due to missing active configuration");
            }
        }

        protected override void OnUninitialize()
        {
            // Handlers are removed before Dispose so that a disposing provider cannot raise
            // StatesCreated into this component.
            lock (this._machineAlarmStatesControllers)
            {
                foreach (var machineAlarmStatesController in this._machineAlarmStatesControllers)
                {
                    machineAlarmStatesController.StatesCreated -= this.OnMachineAlarmStatesControllerStatesCreated;
                    machineAlarmStatesController.Dispose();
                }

                this._machineAlarmStatesControllers.Clear();

                this.dataProviderEntityControllers?.Dispose();
                this.dataProviderEntityControllers = null;

                this.DataConsumerEntityControllers?.Dispose();
                this.DataConsumerEntityControllers = null;
            }
        }

        protected override bool OnStart()
        {
            if (this.ProvidedEntities is not null)
            {
                lock (this._machineAlarmStatesControllers)
                {
                    // With no providers, start reports success without creating the queue or
                    // thread. ConsumeData then drops everything because the running flag stays
                    // false. This also covers the case of no configuration, where the
                    // provider-side controllers are null.
                    if (this._machineAlarmStatesControllers.Any() is false)
                    {
                        _logger.Information("Machine Alarm States server post processing not started due to missing state item controllers",
                                                 this.Name);
                        return true;
                    }

                    this.dataProviderEntityControllers.InitializeControllers();
                }

                // Only entities that received a controller are subscribed, and those same
                // controllers are the ones recorded for OnStop.
                foreach (var entityIdentifier in this.ProvidedEntities.Keys)
                {
                    if (this.dataProviderEntityControllers.EntityControllerByEntityIdentifier.TryGetValue(entityIdentifier, out var controller))
                    {
                        this._stateEntityControllers.Add(controller);
                        controller.PropertiesChanged +=
                            this.OnDataProviderEntityControllerPropertiesChanged;
                    }
                }

                this.dataSourcesDataBlockingQueue =
                    new LimitedSizeBlockingQueue<IConsumedData>(QUEUE_SIZE,
                                                                "Machine Alarm States server post processing");

                // Capacity events are attached only for event entities that were found during
                // initialization.
                this.RegisterQueueEvents(this.dataSourcesDataBlockingQueue);

                this.dataSourcesDataQueuerCancellationTokenSource = new CancellationTokenSource();
                this.dataSourcesDataQueuerThread =
                    new MonitoredThread(this.DataConsumerThreadWorker, "Machine Alarm States server post processing", false);
                this.isConsumerThreadRunning = true;
                this.dataSourcesDataQueuerThread.Thread.Start();

                return true;
            }
            else
            {
                _logger.Error("Machine Alarm States server post processing not started due to missing provided entities",
                                   this.Name);
            }

            return false;
        }

        protected override void OnStop()
        {
            // Stop order: detach the entity handlers, drain the queue while refusing new items,
            // cancel to release a blocked Dequeue, dispose the queue, clear the flag, then join
            // the thread. The worker leaves its loop through the disposed or cancelled catch, so
            // the Join returns.
            foreach (var stateEntityController in this._stateEntityControllers)
            {
                stateEntityController.PropertiesChanged -=
                    this.OnDataProviderEntityControllerPropertiesChanged;
            }
            this._stateEntityControllers.Clear();

            if (this.dataSourcesDataBlockingQueue is not null)
            {
                this.UnregisterQueueEvents(this.dataSourcesDataBlockingQueue);
                this.dataSourcesDataBlockingQueue.WaitEmptyQueueAndIgnoreIncomingItems();
                this.dataSourcesDataQueuerCancellationTokenSource?.Cancel();
                this.dataSourcesDataBlockingQueue.Dispose();
                this.dataSourcesDataBlockingQueue = null;
            }

            this.isConsumerThreadRunning = false;
            // After an early-return start no thread exists, so the null-conditional skips the
            // Join.
            this.dataSourcesDataQueuerThread?.Thread.Join();

            this.dataSourcesDataQueuerCancellationTokenSource?.Dispose();
            this.dataSourcesDataQueuerThread = null;
        }

        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            // Consumers can register only after OnInitialize has run with an active configuration,
            // because that is when the provider-side controllers are built.
            if (this.dataProviderEntityControllers is null)
            {
                throw new InvalidOperationException(
                    $"Register data provider with provided entities before register data consumers");
            }

            this.dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        public void UnregisterDataConsumer(IDataConsumer dataConsumer)
        {
            this.dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
        }

        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            // Providers can register only after OnInitialize has created the consumer-side
            // controllers.
            if (this.DataConsumerEntityControllers is null)
            {
                throw new InvalidOperationException($"Register data consumer with consumed entities before register data providers");
            }

            this.DataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            this.DataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
        }

        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            // Data arriving before start, after stop, or when start returned early is dropped
            // silently. Callers run on the providers' threads, while the worker dequeues on its
            // own thread.
            if (this.isConsumerThreadRunning && this.dataSourcesDataBlockingQueue is not null)
            {
                this.dataSourcesDataBlockingQueue.Enqueue(consumedData);
                this.UpdatePostProcessorQueueLengthCounter();
            }
        }

        private void RegisterQueueEvents(LimitedSizeBlockingQueue<IConsumedData> queue)
        {
            if (this._capacityReachedEventEntity is not null)
            {
                queue.QueueLimitReached += this.OnQueueCapacityReached;
            }

            if (this._capacityFreeEntity is not null)
            {
                queue.QueueFreeThresholdReached += this.OnQueueFreeThresholdReached;
            }
        }

        private void UnregisterQueueEvents(LimitedSizeBlockingQueue<IConsumedData> queue)
        {
            if (this._capacityReachedEventEntity is not null)
            {
                queue.QueueLimitReached -= this.OnQueueCapacityReached;
            }

            if (this._capacityFreeEntity is not null)
            {
                queue.QueueFreeThresholdReached -= this.OnQueueFreeThresholdReached;
            }
        }

        private void OnQueueFreeThresholdReached(LimitedSizeBlockingQueue<IConsumedData> loggingQueue, string message)
        {
            this.GenerateQueueEvent(this._capacityFreeEntity, message);
        }

        private void OnQueueCapacityReached(LimitedSizeBlockingQueue<IConsumedData> loggingQueue, string message)
        {
            this.GenerateQueueEvent(this._capacityReachedEventEntity, message);
        }

        /// <summary>
        /// Emits only when a downstream controller for the event entity exists and is in use. The
        /// event is a single Update notification whose start and end are both the current time and
        /// whose comment is the queue's message. It is pushed straight to the provider controllers
        /// rather than through the queue it reports on.
        /// </summary>
        private void GenerateQueueEvent(ILantariaSystemGeneratedEventEntity eventEntity, string eventComment)
        {
            if (eventEntity is not null &&
                this.dataProviderEntityControllers.EntityControllerByEntityIdentifier
                    .TryGetValue(eventEntity.Identifier, out var generatedController)
                && generatedController.IsUsed)
            {
                var eventTimestamp = LantariaEnvironment.Instance.Now;
                var receivedData = new ConsumedData(eventTimestamp, this.Identifier, DataCreationFlag.StandardRateData);
                receivedData.AddItem(new EventItemNotification(
                                         new EventItemNotificationInformation(LantariaItemNotificationType.Update),
                                         new LantariaSystemGeneratedEventItem(eventEntity, eventTimestamp, eventTimestamp,
                                                                         eventComment)));
                    
                this.dataProviderEntityControllers.ProvideData(receivedData);
            }

        }

        private void ProvideData(IConsumedData providedData)
        {
            this.dataProviderEntityControllers.ProvideData(providedData);
        }

        /// <summary>
        /// For every source entity of a provided entity, looks up the upstream provider and asks
        /// for a controller at the StandardRateData rate. Any missing provider propagates the
        /// exception from GetProvider.
        /// </summary>
        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity entity)
        {
            var consumedEntityControllers = new List<IDataConsumerEntityController>();

            foreach (var sourceEntity in entity.SourceEntities)
            {
                consumedEntityControllers.Add(
                    this.DataConsumerEntityControllers.GetController(this.GetProvider(sourceEntity.Identifier),
                                                                     sourceEntity.Identifier, this.ConsumedDataType));
            }

            return consumedEntityControllers;
        }

        private IDataProvider GetProvider(ILantariaEntityIdentifier entityIdentifier)
        {
            // This component is excluded so that it is never picked as its own source.
            // SingleOrDefault throws if two other providers both offer the identifier.
            var dataProvider = this.DataConsumerEntityControllers.RegisteredDataProviders.SingleOrDefault(p =>
                                    ReferenceEquals(p, this) is false
                                    && p.ProvidedEntities.ContainsKey(entityIdentifier));

            return dataProvider ?? throw new InvalidOperationException(
                       $"Could not find valid data provider for processor registered to entity {entityIdentifier}");
        }


        private void UpdatePostProcessorQueueLengthCounter()
        {
            if (this.PostProcessorQueueLengthCounter is not null)
            {
                // Integer percentage of capacity: 256 queued items give 256*100/1024 = 25.
                // Truncation means 1023 items report 99.
                this.PostProcessorQueueLengthCounter.RawValue =
                    this.dataSourcesDataBlockingQueue.Count * 100 / QUEUE_SIZE;
            }
        }

        private void DataConsumerThreadWorker()
        {
            while (this.isConsumerThreadRunning)
            {
                IConsumedData receivedData = null;

                try
                {
                    // Blocks until an item arrives or the token is cancelled.
                    receivedData = this.dataSourcesDataBlockingQueue
                                       .Dequeue(this.dataSourcesDataQueuerCancellationTokenSource.Token);
                    this.UpdatePostProcessorQueueLengthCounter();
                }
                catch (Exception ex) when (ex is ObjectDisposedException or OperationCanceledException)
                {
                    _logger.Debug(ex,
                        "DataConsumerThreadWorker: Received data queue has been disposed or the waiting for new data has been cancelled. Reason: {0}");
                    break;
                }
                catch (Exception e)
                {
                    // Any other dequeue failure is logged and the loop continues with null data,
                    // which the next block skips.
                    _logger.Error(e, "DataConsumerThreadWorker:");
                }

                try
                {
                    if (receivedData is not null)
                    {
                        this.ProcessData(receivedData);
                    }
                }
                catch (Exception e)
                {
                    // Processing failures are logged per item so that one bad batch does not end
                    // the worker thread.
                    _logger.Error(e, "DataConsumerThreadWorker:");
                }
            }
        }

        private void ProcessData(IConsumedData inputData)
        {
            // While this flag is set, notifications raised by PerformProcessing are buffered in
            // the handler instead of being published mid-pass.
            this._isProcessingData = true;

            IEnumerable<StateItemNotification> stateItems;

            lock (this._machineAlarmStatesControllers)
            {
                foreach (var machineAlarmState in this._machineAlarmStatesControllers)
                {
                    machineAlarmState.PerformProcessing(inputData);
                }
            }

            lock (this._receivedStateItemNotifications)
            {
                // The buffer is copied and cleared under its lock, so notifications raised
                // afterwards start a fresh buffer.
                stateItems = this._receivedStateItemNotifications.ToArray();
                this._receivedStateItemNotifications.Clear();
            }

            // One output is produced per distinct end timestamp, in ascending order. Notifications
            // ending at t2, t1 and t2 give one batch at t1 with one item, then one at t2 with two
            // items.
            foreach (var timestampStateItems in stateItems.GroupBy(i => i.Item.TimeStampEnd)
                                                         .OrderBy(i => i.Key))
            {
                var providedData = new ConsumedData(timestampStateItems.Key, this.Identifier, DataCreationFlag.StandardRateData);
                providedData.AddItems(timestampStateItems);
                this.ProvideData(providedData);
            }

            this._isProcessingData = false;
        }

        private void OnMachineAlarmStatesControllerStatesCreated(AlarmStateEntityItemsProvider sender, EventArgs<IEnumerable<StateItemNotification>> args)
        {
            lock (this._receivedStateItemNotifications)
            {
                // Inside a processing pass the notifications wait for ProcessData, which orders
                // them by timestamp.
                if (this._isProcessingData)
                {
                    this._receivedStateItemNotifications.AddRange(args.Data);
                }
                else
                {
                    // Outside a pass the whole batch is published at once, stamped with the first
                    // notification's end time. First() requires the batch to be non-empty, and the
                    // push happens while the buffer lock is held.
                    var providedData = new ConsumedData(args.Data.First().Item.TimeStampEnd, this.Identifier,
                                                        DataCreationFlag.StandardRateData);
                    providedData.AddItems(args.Data);
                    this.ProvideData(providedData);
                }
            }
        }

        private void OnDataProviderEntityControllerPropertiesChanged(IDataProviderEntityController sender, EntityControllersPropertiesChangedEventArgs args)
        {
            // Tells each subscribed entity controller that state entity controllers need Addition
            // and Update notifications.
            args.StateEntityControllersRequiredNotificationTypes = new[]
                                                                   {
                                                                       LantariaItemNotificationType.Addition,
                                                                       LantariaItemNotificationType.Update
                                                                   };
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger("MachineAlarmStateServerPostProcessing");
    }
}
