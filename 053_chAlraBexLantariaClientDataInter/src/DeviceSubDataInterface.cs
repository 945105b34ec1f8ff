/*
 * Wraps one device's driver so that it acts both as a data provider, for the entities configured
 * on the device, and as a data consumer, for entities supplied by other registered providers. The
 * constructor reads the connector configuration and, when a local device is present, adopts it
 * through SetReadConfiguration. InitializeDriver then needs an active Device: it builds the
 * provider controllers from the active entities, creates the driver through the subclass,
 * subscribes to its events and registers this object with it. Start, Stop and UninitializeDriver
 * all require that step first, and Dispose undoes whatever was done. Data arriving in ConsumeData
 * is passed to the provider controllers, which serve the consumers registered through
 * RegisterDataConsumer.
 */
using System.Collections.Concurrent;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    /// <summary>
    /// Subclasses supply Name, the firmware check in GetCompatibilityResult and the concrete driver
    /// in CreateDeviceDriver; everything else about the lifecycle is handled here.
    /// </summary>
    public abstract class DeviceSubDataInterface : IDeviceSubDataInterface, IDataConsumer
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("DataInterfaceDriver");
        /// <summary>
        /// Not readonly because it is created in InitializeDriver; until then it is null, so
        /// ProvidedEntities and ConsumeData cannot be used and RegisterDataConsumer throws.
        /// </summary>
        private DataProviderEntityControllers _dataProviderEntityControllers;
        /// <summary>
        /// Created in the constructor and kept for the object's whole life; it is disposed only in
        /// Dispose.
        /// </summary>
        private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;
        /// <summary>
        /// A new Guid per instance, so two instances for the same device still have distinct
        /// identifiers.
        /// </summary>
        public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());
        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities => _dataProviderEntityControllers.ProvidedEntities;
        /// <summary>
        /// Always zero, and nothing in this class raises MinimumUpdateRateChanged.
        /// </summary>
        public TimeSpan MinimumUpdateRate => TimeSpan.Zero;
        public string ProviderName => Name;
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers =>
            _dataConsumerEntityControllers.ConsumedEntityControllers;
        public abstract string Name { get; }
        public IConnectorConfiguration ConnectorConfiguration { get; }
        public string DeviceName => ConnectorConfiguration.Name;
        public string ResolvedLocation => ConnectorConfiguration.ResolvedLocation;
        public IDevice Device { get; private set; }
        public ConfigurationReadStatus ConfigurationReadStatus { get; private set; }
        public CompatibilityResult FirmwareCompatibilityStatus { get; private set; }
        public bool InitializedSuccessfully { get; private set; }
        /// <summary>
        /// Started and IsConnected fall back to false when there is no driver, whereas
        /// ConnectionState and ActiveConfiguration read the driver directly and so need
        /// InitializeDriver to have run.
        /// </summary>
        public bool Started => DeviceDriver?.Started ?? false;
        public ConnectedObjectConnectionState ConnectionState => DeviceDriver.ConnectionState;
        public bool IsConnected => DeviceDriver?.IsConnected ?? false;
        public IConfigurationNode ActiveConfiguration => DeviceDriver.Device;

        public INetworkNode NetworkNode { get; }
        public string HostNameOrIpAddress { get; }

        /// <summary>
        /// Set only by SetReadConfiguration; they stay null when the device came from the local
        /// configuration in the constructor.
        /// </summary>
        protected int? ProtectionConfigurationIdentifier { get; private set; }
        protected int? MonitoringConfigurationIdentifier { get; private set; }
        /// <summary>
        /// Set in both constructor branches, while HostNameOrIpAddress is set only for manual
        /// configurations and NetworkNode and NetworkNodeIdentifier only for discovered ones; the
        /// others stay null.
        /// </summary>
        protected ConfigurationNodeType ConfigurationNodeType { get; }
        protected INetworkNodeIdentifier NetworkNodeIdentifier { get; }

        public DateTime? ActivationDateTime { get; private set; }

        /// <summary>
        /// Gets the device driver wrapped by this subdata interface.
        /// </summary>
        protected IDeviceDriver DeviceDriver { get; private set; }

        public event EventHandler MinimumUpdateRateChanged;
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        public event EventHandler<IDeviceSubDataInterface, EventArgs> ConfigurationChanged;
        public event EventHandler<ISubDataInterface, EventArgs<ConnectedObjectConnectionState>> ConnectionStateChanged;

        protected DeviceSubDataInterface(IConnectorConfiguration connectorConfiguration)
        {
            ConnectorConfiguration = connectorConfiguration ?? throw new System.ArgumentNullException(nameof(connectorConfiguration));

            _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            // Events from the consumer controller collection are re-raised with the sender it
            // supplied, not with this object.
            _dataConsumerEntityControllers.ControllerCreated += (c, a) => ControllerCreated?.Invoke(c, a);
            _dataConsumerEntityControllers.ControllerRemoved += (c, a) => ControllerRemoved?.Invoke(c, a);

            
            // The manual case is tested first, so a configuration implementing both interfaces is
            // treated as manual; any other type aborts construction.
            switch (ConnectorConfiguration)
            {
                case IManualDataInterfaceConnectorConfiguration configuration:
                    ConfigurationNodeType = configuration.SupportedConfigurationNodeType;
                    HostNameOrIpAddress = configuration.HostNameOrIpAddress;
                    break;

                case IDiscoveredDataInterfaceConnectorConfiguration configuration:
                    ConfigurationNodeType = configuration.SupportedConfigurationNodeType;
                    NetworkNode = configuration.NetworkNode;
                    NetworkNodeIdentifier = configuration.NetworkNodeIdentifier;
                    break;

                default:
                    throw new NotSupportedException("Unsupported device interface.");
            }
            // With a local device, Device is set at once and marked as read from local
            // configuration, so InitializeDriver can run without a remote read; identifiers and
            // activation time stay null.
            if (ConnectorConfiguration.LocalDevice != null)
            {
                SetReadConfiguration(
                    connectorConfiguration.LocalDevice,
                    readFromLocalConfiguration: true);
            }

            _logger.Information("Device subdatainterface created for device " + DeviceName);
        }

        /// <summary>
        /// The bag lets several devices add results concurrently. Too recent or too old firmware
        /// adds an error result and a warning; Compatible and Unknown add nothing.
        /// </summary>
        public void UpdateIsFirmwareDeviceCompatible(ConcurrentBag<ResultInfo> results, CancellationToken cancellationToken = default)
        {
            // If GetCompatibilityResult throws, this remains the enum's zero value and becomes the
            // stored status.
            var temp = default(CompatibilityResult);
            try
            {
                temp = GetCompatibilityResult(cancellationToken);
                // The result is stored in temp before the switch, so an unlisted value is still
                // saved as the status even though the thrown NotSupportedException is reported as
                // an unknown error by the last catch.
                switch (temp)
                {
                    case CompatibilityResult.TooRecent:
                        results.Add(new ResultInfo(string.Format(Properties.Resources.ReaderResult_DeviceFirmwareTooRecent, DeviceName), Result.Error));
                        _logger.Warning("Firmware of device is too recent [Device:{0}]", DeviceName);
                        break;

                    case CompatibilityResult.TooOld:
                        results.Add(new ResultInfo(string.Format(Properties.Resources.ReaderResult_DeviceFirmwareTooOld, DeviceName), Result.Error));
                        _logger.Warning("Firmware of device is not recent enough [Device:{0}]", DeviceName);
                        break;

                    case CompatibilityResult.Compatible:
                    case CompatibilityResult.Unknown:
                        break;

                    default:
                        throw new System.NotSupportedException();
                }
            }
            catch (XnpException exception)
            {
                // XnpException and InvalidOperationException are both reported as communication
                // errors; any other exception, including a cancellation through the token, falls
                // through to the unknown-error branch.
                _logger.Warning(exception);
                results.Add(new ResultInfo(string.Format(Properties.Resources.ReaderResult_CommunicationError, DeviceName), Result.Error));
            }
            catch (InvalidOperationException exception)
            {
                _logger.Warning(exception);
                results.Add(new ResultInfo(string.Format(Properties.Resources.ReaderResult_CommunicationError, DeviceName), Result.Error));
            }
            catch (Exception exception)
            {
                _logger.Warning(exception);
                results.Add(new ResultInfo(string.Format(Properties.Resources.ReaderResult_UnknownError, DeviceName), Result.Error));
            }

            // Runs after the try, so the status is updated whether or not an error was reported.
            FirmwareCompatibilityStatus = temp;            
        }

        public abstract CompatibilityResult GetCompatibilityResult(CancellationToken cancellationToken);

        /// <summary>
        /// Does nothing when Device is null or inactive, leaving InitializedSuccessfully false, so
        /// Start, Stop and UninitializeDriver then throw.
        /// </summary>
        public void InitializeDriver()
        {
            if (Device != null && Device.IsActive)
            {
                // Only active entities are kept; Union also drops duplicates across the four sets.
                var dataEntities = Device.GetEntities<IDataEntity>().Values.Where(e => e.IsActive);
                var events = Device.GetEventEntities().Where(ee => ee.IsEntityActive);
                var states = Device.GetStateEntities().Where(se => se.IsEntityActive);
                var status = Device.GetStatusEntities().Where(se => se.IsEntityActive);

                // GetSourceDataControllers is handed over as the callback that finds, for each
                // provided entity, the consumer controller feeding it.
                _dataProviderEntityControllers = new DataProviderEntityControllers(this,
                    dataEntities.OfType<ILantariaEntity>()
                        .Union(events)
                        .Union(states)
                        .Union(status), GetSourceDataControllers);

                DeviceDriver = CreateDeviceDriver(Device, ConnectorConfiguration.ToDriverConnectionConfiguration());
                // The driver's events are re-raised through the handlers below with this object as
                // sender.
                DeviceDriver.ConfigurationChanged += OnDeviceDriverConfigurationChanged;
                DeviceDriver.ConnectionStateChanged += OnDeviceDriverConnectionStateChanged;
                DeviceDriver.RegisterDataConsumer(this);

                InitializedSuccessfully = true;
            }
        }

        protected abstract IDeviceDriver CreateDeviceDriver(IDevice device, IDriverConnectionConfiguration driverConnectionConfiguration);

        /// <summary>
        /// Undoes InitializeDriver in reverse: unregister from the driver, unsubscribe, dispose and
        /// drop the driver, then dispose the provider controllers.
        /// </summary>
        public void UninitializeDriver()
        {
            CheckDriverInitialization();

            DeviceDriver.UnregisterDataConsumer(this);
            DeviceDriver.ConfigurationChanged -= OnDeviceDriverConfigurationChanged;
            DeviceDriver.ConnectionStateChanged -= OnDeviceDriverConnectionStateChanged;
            DeviceDriver.Dispose();
            DeviceDriver = null;

            _dataProviderEntityControllers.Dispose();

            InitializedSuccessfully = false;
        }
        /// <summary>
        /// Before initialization, or after uninitialization, returns an empty sequence instead of
        /// failing.
        /// </summary>
        public IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(EventFilter filter)
        {
            if (DeviceDriver == null)
            {
                return Enumerable.Empty<ILantariaSystemGeneratedEventItem>();
            }

            return DeviceDriver.GetHistoricalEvents(filter);
        }

        /// <summary>
        /// Only records state and does not touch a driver that already exists; it takes effect at
        /// the next InitializeDriver. With readFromLocalConfiguration left false, the status
        /// becomes ReadFromRemoteDevice.
        /// </summary>
        public void SetReadConfiguration(
            IDevice device, int? protectionConfigurationIdentifier = null, int? monitoringConfigurationIdentifier = null,
            DateTime? activationDateTime = null, string cymedorConfigurationHash = null, bool readFromLocalConfiguration = false)
        {
            // The null check runs before any other assignment, so a failed call leaves all
            // previous values in place.
            Device = device ?? throw new ArgumentNullException(nameof(device));
            ProtectionConfigurationIdentifier = protectionConfigurationIdentifier;
            MonitoringConfigurationIdentifier = monitoringConfigurationIdentifier;

            ConfigurationReadStatus = readFromLocalConfiguration
                ? ConfigurationReadStatus.ReadFromLocalConfiguration
                : ConfigurationReadStatus.ReadFromRemoteDevice;

            ActivationDateTime = activationDateTime;
        }

        /// <summary>
        /// Only the status changes; Device, the identifiers and ActivationDateTime keep whatever
        /// they held before.
        /// </summary>
        public void SetFailedToReadConfiguration()
        {
            ConfigurationReadStatus = ConfigurationReadStatus.FailedToRead;
        }

        public void Start()
        {
            CheckDriverInitialization();

            // Start does nothing when the driver already runs, so the controllers are initialized
            // only once per start and always before the driver is started.
            if (!DeviceDriver.Started)
            {
                _dataProviderEntityControllers.InitializeControllers();

                _logger.Information(this.Name + " starting for device " + ConnectorConfiguration.Name + ".");
                DeviceDriver.Start();
                _logger.Information(this.Name + " started for device " + ConnectorConfiguration.Name + ".");
            }
        }

        /// <summary>
        /// Unlike Start, there is no started check: the driver's Stop is called on every call.
        /// </summary>
        public void Stop()
        {
            CheckDriverInitialization();

            _logger.Information(this.Name + " stopping for device " + ConnectorConfiguration.Name + ".");
            DeviceDriver.Stop();
            _logger.Information(this.Name + " stopped for device " + ConnectorConfiguration.Name + ".");
        }

        /// <summary>
        /// Stops only if started and uninitializes only if initialized, so Dispose works at any
        /// stage of the lifecycle.
        /// </summary>
        public void Dispose()
        {
            if (Started)
            {
                Stop();
            }

            if (InitializedSuccessfully)
            {
                try
                {
                    UninitializeDriver();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }
            }

            _dataConsumerEntityControllers.Dispose();

            _logger.Information(this.Name + " disposed for device " + DeviceName);
        }

        /// <summary>
        /// Requires InitializeDriver to have created the provider controllers; consumers are then
        /// managed by those controllers.
        /// </summary>
        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            if (_dataProviderEntityControllers == null)
            {
                throw new InvalidOperationException("It is not possible to register data consumer if data provider controllers are not initialized.");
            }
            _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        /// <summary>
        /// Before initialization there is nothing to unregister from, so the call is silently
        /// ignored.
        /// </summary>
        public void UnregisterDataConsumer(IDataConsumer dataConsumer)
        {
            _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
        }

        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            if (_dataConsumerEntityControllers == null)
            {
                throw new InvalidOperationException("It is not possible to register data provider if data consumer controllers are possible");
            }
            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            _dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
        }

        /// <summary>
        /// Every incoming item goes to the provider controllers whatever the provider, so it
        /// requires InitializeDriver to have run.
        /// </summary>
        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            _dataProviderEntityControllers.ProvideData(consumedData);
        }

        /// <summary>
        /// Reports false when there is no driver instead of throwing.
        /// </summary>
        public bool CheckConnection()
        {
            return DeviceDriver?.CheckConnection() ?? false;
        }

        protected void CheckDriverInitialization()
        {
            if (!InitializedSuccessfully)
            {
                throw new InvalidOperationException("Driver has not been initialized.");
            }
        }

        /// <summary>
        /// Looks among the registered providers for the one whose ProvidedEntities contain the
        /// entity's identifier. With one match it returns a one-element sequence holding its
        /// standard-rate controller; with none it logs and returns empty; with two or more,
        /// SingleOrDefault throws InvalidOperationException.
        /// </summary>
        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity lantariaEntity)
        {
            var dataHandler = _dataConsumerEntityControllers.RegisteredDataProviders
                .SingleOrDefault(p => p.ProvidedEntities.ContainsKey(lantariaEntity.Identifier));

            if (dataHandler != null)
            {
                return new[] { _dataConsumerEntityControllers.GetController(dataHandler, lantariaEntity.Identifier, DataCreationFlag.StandardRateData) };
            }

            _logger.Error($"Unable to find data source for {lantariaEntity.EntityName} id {lantariaEntity.Identifier}");
            return Enumerable.Empty<IDataConsumerEntityController>();
        }

        private void OnDeviceDriverConfigurationChanged(IDeviceDriver deviceDriver, EventArgs args)
        {
            // The sender is replaced by this object, so subscribers see the subdata interface
            // rather than the driver.
            ConfigurationChanged?.Invoke(this, args);
        }

        private void OnDeviceDriverConnectionStateChanged(IDeviceDriver sender, EventArgs<ConnectedObjectConnectionState> args)
        {
            ConnectionStateChanged?.Invoke(this, args);
        }
    }
}
