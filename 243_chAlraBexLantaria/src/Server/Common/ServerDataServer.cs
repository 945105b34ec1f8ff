using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.DataServer;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Provides the functionality of a <see cref="IDataProvider"/> with a simple consumer managed through a default <see cref="IDataServer"/>.
    /// </summary>
    public abstract class ServerDataServer : CoreComponent, IServerDataServer
    {
        private readonly IConfigurationManager _configurationManager;
        private readonly IPerformanceMonitoringService _performanceMonitoringService;

        /// <summary>
        /// Gets the name.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the historical data manager.
        /// </summary>
        protected IHistoricalDataManager HistoricalDataManager { get; }

        #region IServerDataServer

        /// <summary>
        /// Gets the data sharing servers.
        /// </summary>
        public IEnumerable<DataSharingServer> DataSharingServers { get; private set; }

        /// <summary>
        /// Gets a list of <see cref="DataServer"/>s.
        /// </summary>
        public IEnumerable<IDataServer> ServerDataServers { get; private set; }

        #endregion

        #region StopableComponentImplementation
        /// <summary>
        /// Called when the component starts.
        /// </summary>
        /// <returns><b>true</b> if the component could be started; otherwise <b>false</b>.</returns>
        protected sealed override bool OnStart()
        {            
            // OnStart and ActiveConfiguration both read the configuration manager, so a
            // configuration that was null at initialize time but is set now passes the first check
            // while ServerDataServers may still be unassigned, so both are checked.
            if (this.ActiveConfiguration == null || this.ServerDataServers == null)
            { 
                return false; 
            }

            // The licence is checked before any data server starts; a failed check leaves every
            // server stopped and the component reports that it could not start.
            if (!CheckLicense())
            {
                return false;
            }

            if (!ServerDataServers.Any())
            {
                _logger.Information($"No DataServer existing for the DataProvider '{ Name }'.");
            }
            else
            {
                // Each server starts inside its own try block, so one failing server is logged and
                // skipped while the rest still start, and OnStart still returns true.
                ServerDataServers.ForEach
                (
                    s =>
                    {
                        try
                        {
                            s.Start();
                            // The counter is registered only after Start returns, so a server
                            // whose start throws never gets a value getter registered.
                            this.RegisterQueueLengthCounter(s);
                            _logger.Information("DataServer '{0}' was started.", s.Name);
                        }
                        catch (Exception exception)
                        {
                            _logger.Error(exception, "Error on start for DataServer '{0}'", s.Name);
                        }
                    }
                );
            }

            // Returning true here means the component started, even when no data server exists or
            // every server failed to start.
            return true;
        }

        /// <summary>
        /// Called when the component is stopped.
        /// </summary>
        protected override void OnStop()
        {
            // OnUninitialize sets ServerDataServers to null, and it is never assigned when there
            // was no active configuration at initialize time, so stopping has to tolerate null.
            if (ServerDataServers != null)
            {
                if (!ServerDataServers.Any())
                {
                    _logger.Information($"No data_server existing for the DataProvider '{ Name }'.");
                }
                else
                {
                    ServerDataServers.ForEach
                    (
                        s =>
                        {
                            try
                            {
                                s.Stop();
                                _logger.Information("DataServer '{0}' was stopped.", s.Name);
                                // The counter is unregistered only when Stop returns normally; if
                                // Stop throws, its value getter stays registered with the
                                // monitoring service and in the dictionary.
                                this.UnregisterQueueLengthCounter(s);
                            }
                            catch (Exception exception)
                            {
                                _logger.Error(exception, "Error on stop for DataServer '{0}'", s.Name);
                            }
                        }
                    );
                }
            }
        }
        #endregion

        #region IDataProvider implementation

        /// <summary>
        /// Registers a <see cref="IDataProvider"/> with all data servers.
        /// </summary>
        /// <param name="dataProvider">The data provider to be registered.</param>
        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            // Unlike UnregisterDataProvider there is no null check here, so registering before
            // OnInitialize has assigned the servers, or after OnUninitialize, throws.
            ServerDataServers.ForEach(s => s.RegisterDataProvider(dataProvider));
        }

        /// <summary>
        /// Unregisters a <see cref="IDataProvider"/> from all data servers.
        /// </summary>
        /// <param name="dataProvider">The data provider to unregister.</param>
        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            ServerDataServers?.ForEach(s => s.UnregisterDataProvider(dataProvider));
        }

        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            // This type hands data providers on to its data servers and does not consume data
            // itself.
            throw new NotSupportedException();
        }
        #endregion
        /// <summary>
        /// Called when the instance is being initialized.
        /// </summary>
        protected override void OnInitialize()
        {
            // Only servers marked active in the configuration get a data server created, while
            // DataSharingServers keeps the full managed list including the inactive ones.
            var configuration = _configurationManager.ActiveConfiguration;
            if (configuration != null)
            {
                DataSharingServers = this.GetManagedDataSharingServers(configuration);
                var activeDataServers = this.DataSharingServers.Where(d => d.IsActive).ToArray();
                this.ServerDataServers = this.CreateDataServers(activeDataServers);
            }
        }

        /// <summary>
        /// Called when the instance is being uninitialized.
        /// </summary>
        protected override void OnUninitialize()
        {
            // Servers are disposed without being stopped here, so any queue length counters still
            // registered in the dictionary are left in place.
            this.ServerDataServers?.ForEach(s => s.Dispose());
            this.ServerDataServers = null;
        }

        /// <summary>
        /// Gets a managed list of data sharing servers.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns>An enumeration of data sharing server configurations.</returns>
        protected abstract IEnumerable<DataSharingServer> GetManagedDataSharingServers(LantariaConfiguration configuration);

        /// <summary>
        /// Creates a set of data servers.
        /// </summary>
        /// <param name="dataServers">The data servers.</param>
        /// <returns>An enumeration of data servers.</returns>
        protected abstract IEnumerable<IDataServer> CreateDataServers(IEnumerable<DataSharingServer> dataServers);

        protected abstract bool CheckLicense();

        #region IDataConsumerController implementation
        /// <summary>
        /// Gets a set of consumer entity controllers.
        /// </summary>
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers
        {
            // The servers are enumerated on every access, so this throws when ServerDataServers is
            // null, either before initialization or after uninitialization.
            get { return this.ServerDataServers.SelectMany(s => s.ConsumedEntityControllers); }
        }

        /// <summary>
        /// Gets a value indicating the consumed data type.
        /// </summary>
        public abstract DataCreationFlag ConsumedDataType { get; }

        /// <summary>
        /// Notifies clients that a controller was created for the specific configuration data.
        /// </summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

        /// <summary>
        /// Notifies clients that a controller was removed from the controller list.
        /// </summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;
        #endregion
        #region IDataProvider implementation
        /// <summary>
        /// Gets the name of the <see cref="IDataProvider"/>.
        /// </summary>
        public string ProviderName
        {
            get { return Name; }
        }

        /// <summary>
        /// Gets the identifier of the <see cref="IDataHandler"/>.
        /// </summary>
        public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

        /// <summary>
        /// Gets the minimum update rate for this instance.
        /// </summary>
        public virtual TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;
        #endregion

        /// <summary>
        /// The logger is static and shared by every instance, so the name passed to each log call
        /// is what tells the providers apart.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("ServerDataServer");
        /// <summary>
        /// Keyed by data server so a stop can find and unregister exactly the getter its start
        /// registered; servers without a queue length counter never get an entry.
        /// </summary>
        private readonly Dictionary<IDataServer, IPerformanceValueGetter> _performanceValueGetters = new Dictionary<IDataServer, IPerformanceValueGetter>();

        protected ServerDataServer(IConfigurationManager configurationManager, IHistoricalDataManager historicalDataManager, IPerformanceMonitoringService performanceMonitoringService)
        {
            this.HistoricalDataManager = historicalDataManager;
            // Only the configuration manager is required; the historical data manager and the
            // monitoring service are stored without any check.
            _configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
            _performanceMonitoringService = performanceMonitoringService;
        }

        public LantariaConfiguration ActiveConfiguration => _configurationManager.ActiveConfiguration;

        private void RegisterQueueLengthCounter(IDataServer dataServer)
        {
            if (dataServer.QueueLengthCounter != null)
            {
                var valueGetter = new PerformanceCounterValueGetter(dataServer.QueueLengthCounter);
                _performanceMonitoringService.RegisterPerformanceValueGetter(valueGetter);
                // Dictionary.Add throws for a key that is already present, so starting a server a
                // second time without stopping it first throws here after the service has already
                // received a second getter.
                _performanceValueGetters.Add(dataServer, valueGetter);
            }
        }

        private void UnregisterQueueLengthCounter(IDataServer dataServer)
        {
            // A server that has no entry, because it had no counter or was never started, is
            // silently skipped.
            if (_performanceValueGetters.TryGetValue(dataServer, out IPerformanceValueGetter valueGetter))
            {
                _performanceMonitoringService.UnregisterPerformanceValueGetter(valueGetter);
                _performanceValueGetters.Remove(dataServer);
            }
        }
    }
}
