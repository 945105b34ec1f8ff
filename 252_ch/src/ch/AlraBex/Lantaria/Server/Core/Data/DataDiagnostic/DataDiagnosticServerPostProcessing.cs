/*
 * Runs data diagnostic rules as a server post-processing stage that both consumes measured data
 * and publishes diagnostic event notifications. OnInitialize collects the active diagnostic event
 * entities from the active configuration, exposes them as ProvidedEntities and builds one
 * DataDiagnosticRuleExecutor per entity. OnStart starts those executors and a worker thread. Data
 * passed to ConsumeData goes through a bounded queue to the worker, which hands each item to every
 * executor. Notifications raised by an executor are wrapped as new data and pushed out through the
 * provider-side entity controllers. Start, stop, processing and teardown all serialize on the
 * executor list's lock.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Mathematical.Formula;
using ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaVariables;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic
{
    public class DataDiagnosticServerPostProcessing : CoreComponent, IServerPostProcessing
    {
        /// <summary>
        /// Capacity of the data queue; once 1024 items are waiting, ConsumeData blocks its caller
        /// until the worker takes one or stop is requested.
        /// </summary>
        private const int QUEUE_SIZE = 1024;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataDiagnosticServerPostProcessing));
        private readonly IConfigurationManager _configurationManager;
        /// <summary>
        /// Holds one rule executor per active diagnostic event entity; the list is also the lock
        /// object that keeps processing from overlapping start, stop and teardown.
        /// </summary>
        private readonly List<DataDiagnosticRuleExecutor> _dataDiagnosticRuleConditionControllers = new List<DataDiagnosticRuleExecutor>();
        /// <summary>
        /// Created only when OnInitialize finds an active configuration and stays null otherwise,
        /// which makes RegisterDataConsumer throw.
        /// </summary>
        private DataProviderEntityControllers _dataProviderEntityControllers;
        private MonitoredThread _dataConsumerThread;
        /// <summary>
        /// Bounded hand-off between the threads calling ConsumeData and the single worker thread;
        /// it is created on each successful start and disposed by OnStop.
        /// </summary>
        private BlockingCollection<IConsumedData> _dataBlockingQueue;

        /// <summary>
        /// Shared stop signal for ConsumeData and the worker thread; OnStart creates a new source
        /// each time it runs.
        /// </summary>
        private CancellationTokenSource _dataConsumerCancellationTokenSource;

        /// <inheritdoc />
        public event EventHandler MinimumUpdateRateChanged;

        /// <inheritdoc />
        protected DataConsumerEntityControllers DataConsumerEntityControllers { get; private set; }

        /// <inheritdoc />
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;
        /// <inheritdoc />
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        /// <inheritdoc />
        public DataHandlerIdentifier Identifier => new DataHandlerIdentifier(new Guid(Properties.Resources.GlobalIdentifier));

        /// <inheritdoc />
        public override ComponentIdentifier ComponentId => PostProcessorsIdentifiers.DataDiagnosticPostProcessing;

        /// <inheritdoc />
        public string Name => Properties.Resources.DataDiagnosticPostprocessingProviderName;

        /// <inheritdoc />
        public string ProviderName => this.Name;

        /// <inheritdoc />
        public TimeSpan MinimumUpdateRate => TimeSpan.Zero;

        /// <inheritdoc />
        public DataCreationFlag ConsumedDataType => DataCreationFlag.StandardRateData;

        /// <inheritdoc />
        public override IEnumerable<ComponentIdentifier> ComponentsDependencies => new[]
                                                                                   {
                                                                                       ComponentIdentifierProvider.ConfigurationManager
                                                                                   };
        
        /// <inheritdoc />
        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; private set; }

        /// <inheritdoc />
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => DataConsumerEntityControllers.ConsumedEntityControllers;

        /// <summary>
        ///     Instantiates a new instance of the <see cref="DataDiagnosticServerPostProcessing" /> class.
        /// </summary>
        /// <param name="configurationManager">Configuration manager instance.</param>
        /// <exception cref="ArgumentNullException">
        ///     One of the following error occured:
        ///     <paramref name="configurationManager" /> was <c>null</c>.
        /// </exception>
        public DataDiagnosticServerPostProcessing(IConfigurationManager configurationManager)
        {
            _configurationManager = configurationManager ?? throw new ArgumentNullException(Properties.Resources.DataDiagnosticPostProcessingInvalidConfigurationManager);
        }

        /// <inheritdoc />
        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            // Provider controllers exist only after OnInitialize has found an active
            // configuration, so consumers cannot register before that or without one.
            if (_dataProviderEntityControllers == null)
            {
                throw new InvalidOperationException(Properties.Resources.DataDiagnosticPostProcessingInvalidDataProvider);
            }

            _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        /// <inheritdoc />
        public void UnregisterDataConsumer(IDataConsumer dataConsumer)
        {
            // Calls before initialization or after teardown do nothing.
            _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
        }

        /// <inheritdoc />
        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            // OnInitialize always creates the consumer controllers and OnUninitialize clears them,
            // so providers can register only in between.
            if (this.DataConsumerEntityControllers == null)
            {
                throw new InvalidOperationException(Properties.Resources.DataDiagnosticPostProcessingInvalidDataConsumer);
            }

            this.DataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        /// <inheritdoc />
        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            this.DataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
        }

        /// <summary>
        /// Runs on the caller's thread and only enqueues; rule evaluation happens later on the
        /// worker thread.
        /// </summary>
        public void ConsumeData(IDataProvider sourceProvider, IConsumedData consumedData)
        {
            // Drops data after stop, before the first start or before the queue exists.
            if (_dataConsumerCancellationTokenSource == null
                || _dataConsumerCancellationTokenSource.IsCancellationRequested 
                || _dataBlockingQueue == null)
            {
                return;
            }

            try
            {
                // Add blocks while the queue holds 1024 items; passing the stop token lets OnStop
                // release a blocked caller with OperationCanceledException, and
                // ObjectDisposedException covers a call racing with OnStop disposing the queue.
                _dataBlockingQueue.Add(consumedData, _dataConsumerCancellationTokenSource.Token);
            }
            catch (Exception ex) when (ex is OperationCanceledException || ex is ObjectDisposedException)
            {
                // Stop was requested while adding; the data is dropped.
            }
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            // Created before the configuration check, so providers can register even when there is
            // no active configuration.
            DataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            // Re-raises the inner controllers' events from this component, keeping the original
            // sender and arguments.
            DataConsumerEntityControllers.ControllerCreated += (o, a) => { ControllerCreated?.Invoke(o, a); };
            DataConsumerEntityControllers.ControllerRemoved += (o, a) => { ControllerRemoved?.Invoke(o, a); };

            var activeConfiguration = _configurationManager.ActiveConfiguration;

            var providedEntities = new Dictionary<ILantariaEntityIdentifier, ILantariaEntity>();
            
            // An entity is kept only when both its owner and the entity itself are active; with no
            // active configuration ProvidedEntities becomes null, which later makes OnStart refuse
            // to start.
            if (activeConfiguration != null)
            {
                // Search all data diagnostic entities in configuration
                var dataDiagnosticEventEntities = activeConfiguration.FindAllChildrenOfType<IDataDiagnosticEventEntityOwner>(false)
                                                                     .Where(entityOwner => entityOwner.IsActive)
                                                                     .SelectMany(m => m.DataDiagnosticEventEntities)
                                                                     .Where(entity => entity.IsEntityActive).ToArray();


                // Dictionary.Add throws ArgumentException when two active entities share an
                // identifier, so identifiers must be unique across all owners.
                dataDiagnosticEventEntities.ForEach(entity =>
                {
                    providedEntities.Add(entity.Identifier, entity);
                });
                // Set before the provider controllers are built because they receive
                // ProvidedEntities; GetSourceDataControllers is handed over as the callback that
                // resolves each entity's sources.
                this.ProvidedEntities = providedEntities;

                // Provider part - creates its own provider entity controllers for the proper consumers to connect to
                _dataProviderEntityControllers = new DataProviderEntityControllers(this, this.ProvidedEntities, GetSourceDataControllers);

                // Create entity controllers for data consumption
                CreateDataDiagnosticEventEntityControllers(dataDiagnosticEventEntities);
            }
            else
            {
                this.ProvidedEntities = null;
                
                _logger.Information(Properties.Resources.DataDiagnosticPostProcessingInvalidConfiguration);
            }
        }

        protected override void OnUninitialize()
        {
            // Executors are detached from the notification handler before disposal, so none of
            // them can publish through the provider controllers disposed just below.
            lock (this._dataDiagnosticRuleConditionControllers)
            {
                foreach (var dataDiagnosticRuleConditionController in this._dataDiagnosticRuleConditionControllers)
                {
                    dataDiagnosticRuleConditionController.EventItemNotificationCreated -= OnDataDiagnosticEventEntityControllerEventItemNotificationCreated;
                    dataDiagnosticRuleConditionController.Dispose();
                }

                this._dataDiagnosticRuleConditionControllers.Clear();
            }

            // Provider controllers are released before consumer controllers, the reverse of the
            // order in which OnInitialize created them.
            _dataProviderEntityControllers?.Dispose();
            _dataProviderEntityControllers = null;

            this.DataConsumerEntityControllers?.Dispose();
            this.DataConsumerEntityControllers = null;
        }

        /// <inheritdoc />
        protected override bool OnStart()
        {
            if (this.ProvidedEntities == null)
            {
                _logger.Information(Properties.Resources.DataDiagnosticPostProcessingNoProviderAvailable, this.Name);
                return false;
            }

            // Start consuming
            _dataConsumerCancellationTokenSource = new CancellationTokenSource();

            lock (this._dataDiagnosticRuleConditionControllers)
            {
                // With no executors the start still counts as successful, but no queue or worker
                // thread is created.
                if (!this._dataDiagnosticRuleConditionControllers.Any())
                {
                    _logger.Information(Properties.Resources.DataDiagnosticPostProcessingNoConsumerAvailable, this.Name);
                    return true;
                }
                // The license is checked only when there are executors to run; an invalid license
                // aborts the start.
                if (!DiagnosticRuleBoxLicenseChecker.IsLicenseValid)
                {
                    _logger.Warning(Properties.Resources.DataDiagnosticPostProcessingNoValidLicenseAvailable, this.Name);
                    return false;
                }

                // Provider controllers are initialized before the executors start, because each
                // executor is given its entity's provider controller.
                _dataProviderEntityControllers.InitializeControllers();

                // Start consuming
                this._dataDiagnosticRuleConditionControllers.ForEach(c => c.OnStart(GetDataProviderEntityController(c.DataDiagnosticEventEntity.Identifier)));
            }

            // The queue and worker are created after the executors are running, so the first
            // dequeued item finds them started.
            _dataBlockingQueue = new BlockingCollection<IConsumedData>(QUEUE_SIZE);

            _dataConsumerThread = new MonitoredThread(
                                                      DataConsumerThreadWorker,
                                                      Properties.Resources.DataDiagnosticPostprocessingThreadName);
            // One worker thread per start; it runs until the token created above is cancelled.
            _dataConsumerThread.Thread.Start();

            return true;
        }

        /// <inheritdoc />
        protected override void OnStop()
        {
            // Stop consuming
            _dataConsumerCancellationTokenSource?.Cancel();

            // Cancelling first releases a worker waiting on an empty queue and callers blocked on
            // a full one; taking the lock then waits for any ProcessData call in progress before
            // the executors are stopped.
            lock (this._dataDiagnosticRuleConditionControllers)
            {
                this._dataDiagnosticRuleConditionControllers.ForEach(c => c.OnStop());
            }

            // The queue is disposed only after the worker has joined, so the worker never uses a
            // disposed queue; late ConsumeData calls either see the cancelled token or catch
            // ObjectDisposedException.
            _dataConsumerThread?.Thread.Join();
            _dataBlockingQueue?.Dispose();
        }

        /// <summary>
        /// Callback for the provider controllers: for each source entity of a diagnostic entity,
        /// gets a standard-rate consumer controller from the registered provider that supplies that
        /// source. Any exception from GetProvider propagates to the caller.
        /// </summary>
        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity entity)
        {
            var controllers = new List<IDataConsumerEntityController>();
            foreach (var sourceEntity in entity.SourceEntities)
            {
                controllers.Add(this.DataConsumerEntityControllers.GetController(GetProvider(sourceEntity.Identifier), sourceEntity.Identifier, this.ConsumedDataType));
            }

            return controllers;
        }

       

        /// <summary>
        /// Excludes this component so its own provided entities are never looked up as sources;
        /// SingleOrDefault throws InvalidOperationException when two providers offer the same
        /// entity, and the null check below covers the case of none.
        /// </summary>
        private IDataProvider GetProvider(ILantariaEntityIdentifier entityIdentifier)
        {
            var provider = this.DataConsumerEntityControllers.RegisteredDataProviders.SingleOrDefault(
                                                                                                      p => p != this &&
                                                                                                          p.ProvidedEntities.ContainsKey(entityIdentifier));

            if (provider == null)
            {
                throw new InvalidOperationException($"No Data provider available for entity: {entityIdentifier}");
            }

            return provider;
        }

        private void CreateDataDiagnosticEventEntityControllers(IEnumerable<DataDiagnosticEventEntity> dataDiagnosticEventEntities)
        {
            lock (this._dataDiagnosticRuleConditionControllers)
            {
                foreach (var eventEntity in dataDiagnosticEventEntities)
                {
                    // MinimumUpdateRate is TimeSpan.Zero, so every executor is created with a zero
                    // rate.
                    var controller = new DataDiagnosticRuleExecutor(eventEntity, this.MinimumUpdateRate);
                    // Subscribed here and removed again in OnUninitialize before the executor is
                    // disposed.
                    controller.EventItemNotificationCreated += OnDataDiagnosticEventEntityControllerEventItemNotificationCreated;

                    this._dataDiagnosticRuleConditionControllers.Add(controller);
                }
            }
        }

        /// <summary>
        /// Executors and provider controllers are keyed by the same identifiers that OnInitialize
        /// put into ProvidedEntities.
        /// </summary>
        private IDataProviderEntityController GetDataProviderEntityController(ILantariaEntityIdentifier eventEntityIdentifier)
        {
            return this._dataProviderEntityControllers.EntityControllerByEntityIdentifier[eventEntityIdentifier];
        }

        private void DataConsumerThreadWorker()
        {
            // The loop ends only on cancellation; when the take returns false, the loop simply
            // checks the token again.
            while (!_dataConsumerCancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    // Passes -1 as the timeout together with the stop token.
                    if (_dataBlockingQueue.TryTakeSafe(out IConsumedData inputData, -1, _dataConsumerCancellationTokenSource.Token))
                    {
                        ProcessData(inputData);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and the loop continues, so one failing item or
                    // executor does not end the thread.
                    _logger.Error(ex, Properties.Resources.DataDiagnosticPostprocessingThreadFailed);
                }
            }
        }
    
        private void ProcessData(IConsumedData inputData)
        {
            // Every executor receives every input item; holding the lock keeps OnStop and
            // OnUninitialize from stopping or disposing executors partway through an item.
            lock (this._dataDiagnosticRuleConditionControllers)
            {
                foreach (var dataDiagnosticRuleConditionController in this._dataDiagnosticRuleConditionControllers)
                {
                    dataDiagnosticRuleConditionController.ProcessData(inputData);
                }
            }
        }

        private void ProvideData(IConsumedData providedData)
        {
            _dataProviderEntityControllers.ProvideData(providedData);
        }


        /// <summary>
        /// Each notification becomes its own single-item data set, published through the
        /// provider-side controllers.
        /// </summary>
        private void OnDataDiagnosticEventEntityControllerEventItemNotificationCreated(DataDiagnosticRuleExecutor sender, EventArgs<EventItemNotification> args)
        {
            // The timestamp comes from the notification's item, not the publish time, and the
            // source is this handler's Identifier.
            var providedData = new ConsumedData(args.Data.Item.TimeStamp, Identifier, DataCreationFlag.StandardRateData);

            providedData.AddItem(args.Data);

            this.ProvideData(providedData);
        }
    }
}
