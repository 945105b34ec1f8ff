/*
 * Manages the per-device drivers of one subsystem behind a single data provider, consumer and
 * handler. Connector configurations come from the constructor list or from XML. Initialize turns
 * them into one driver each, with a reading OperationInfo per driver.
 * HandleFullConfigurationLoaded then starts the drivers whose configuration was read, registering
 * each one and this object with each other, and builds provider controllers over all their
 * entities so outside consumers can register. A configuration change from any driver stops all
 * drivers and raises ConfigurationChanged, and SetSubDataInterfacesConfigurations swaps in a new
 * driver set. Initialize must run first, since WriteXml and stopping throw without it; derived
 * classes supply CreateDriver, reading and commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Concurrent;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Configuration;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties;
    using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Driver;
    using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

    /// <summary>
    /// Base class for HW interface classes, used to handle the devices from all sub systems
    /// </summary>
    public abstract class SubSystemDevicesDataInterface : ISubSystemDevicesDataInterface, IXmlSerializable, IDisposable,
        IDataProvider, IDataHandler, IDataConsumer, IDataConsumerController
    {
        #region Member variables

        private static readonly Logger _logger = LoggerProvider.GetLogger("DalneTorInterface-SubSystemDevicesDataInterface");
        /// <summary>
        /// Serializes rebuilding the driver list in Initialize, starting drivers in
        /// HandleFullConfigurationLoaded and stopping them; C# locks are reentrant, so the nested
        /// stop call in SetSubDataInterfacesConfigurations does not deadlock.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Used only through Monitor.TryEnter in OnConnectorConfigurationChanged, so a change
        /// notification that arrives while another is being handled is skipped instead of waiting,
        /// and raises no extra ConfigurationChanged.
        /// </summary>
        private readonly object _configurationChangeSynclock = new object();

        /// <summary>
        /// Set once in Initialize and never reset, so a second Initialize always throws.
        /// </summary>
        private bool _isInitialized;

        private readonly string _namespace;
        private readonly string _elementName;
        private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;

        /// <summary>
        /// Keyed by driver instance; filled in Initialize and cleared and refilled in
        /// SetSubDataInterfacesConfigurations, so it always matches the current driver list.
        /// </summary>
        private readonly Dictionary<IDeviceSubDataInterface, OperationInfo> _readingOperationsByDataInterfaceDriver =
            new Dictionary<IDeviceSubDataInterface, OperationInfo>();

        /// <summary>
        /// Null until StartDataInterfaceDrivers and again after StopDataInterfaceDrivers;
        /// ProvidedEntities and ConsumeData use it directly, so they expect the drivers to be
        /// started.
        /// </summary>
        private DataProviderEntityControllers _dataProviderEntityControllers;
        /// <summary>
        /// Appended to by the constructor or ReadXml, and replaced as a whole in
        /// SetSubDataInterfacesConfigurations.
        /// </summary>
        private List<IConnectorConfiguration> _connectorConfigurations = new List<IConnectorConfiguration>();
        private List<IDeviceSubDataInterface> _dataInterfaceDrivers = new List<IDeviceSubDataInterface>();

        #endregion

        #region Protected properties

        /// <summary>
        /// Throws KeyNotFoundException for any driver not created by the latest Initialize or
        /// SetSubDataInterfacesConfigurations.
        /// </summary>
        protected OperationInfo this[IDeviceSubDataInterface driver] => _readingOperationsByDataInterfaceDriver[driver];

        #endregion

        #region Properties

        public abstract event EventHandler<ISubSystemDevicesDataInterface, ConfigurationConflictEventArgs> ConfigurationConflict;
        public event EventHandler<ISubSystemDevicesDataInterface, EventArgs> ConfigurationChanged;
        public event EventHandler<ISubSystemDevicesDataInterface, EventArgs> ConfigurationLoaded;

        public abstract string Name { get; }

        public abstract DataHandlerIdentifier Identifier { get; }

        public abstract IEnumerable<ICommandDefinition> ManagedCommands { get; }

        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

        public abstract PackageIdentifier PackageIdentifier { get; }

        public abstract IDeviceSubDataInterfaceIdentifier SubDataInterfaceIdentifier { get; }

        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities => _dataProviderEntityControllers.ProvidedEntities;

        /// <summary>
        /// How often does the driver provides data updates
        /// </summary>
        public TimeSpan MinimumUpdateRate => TimeSpan.Zero;

        public string ProviderName => Name;

        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;
        public event EventHandler MinimumUpdateRateChanged;

        public IEnumerable<IOperationInfo> ReadingOperations
        {
            // Reading this property resets every operation to Waiting first, so each caller starts
            // from a fresh status; the live Values collection is returned, so later status changes
            // show through it.
            get
            {
                foreach (var operationInfo in _readingOperationsByDataInterfaceDriver.Values)
                    operationInfo.CurrentStatus = OperationStatus.Waiting;

                return _readingOperationsByDataInterfaceDriver.Values;
            }
        }

        /// <summary>
        /// Returns the field itself, not a copy; SetSubDataInterfacesConfigurations assigns a new
        /// list, so a reference taken earlier keeps the old drivers.
        /// </summary>
        public IEnumerable<IDeviceSubDataInterface> ManagedDataInterfaceDrivers => _dataInterfaceDrivers;

        /// <summary>
        /// Excludes only NotRead drivers, so FailedToRead devices are still listed; evaluated anew
        /// on every enumeration.
        /// </summary>
        public IEnumerable<string> DevicesNames => ManagedDataInterfaceDrivers.Where(c => c.ConfigurationReadStatus != ConfigurationReadStatus.NotRead).Select(dc => dc.DeviceName);

        public IEnumerable<string> ResolvedLocations => ManagedDataInterfaceDrivers
            .Where(c => c.ConfigurationReadStatus != ConfigurationReadStatus.NotRead)
            .Select(dc => dc.ResolvedLocation.ToString());

        #endregion

        #region Constructor & Finalizer

        /// <summary>
        /// Shared by both public-facing constructors: validates the XML names and re-raises the
        /// consumer controllers' created and removed events from this object, keeping the original
        /// sender.
        /// </summary>
        private SubSystemDevicesDataInterface(string @namespace, string elementName)
        {
            if (string.IsNullOrWhiteSpace(@namespace))
                throw new ArgumentNullException(nameof(@namespace));
            if (string.IsNullOrWhiteSpace(elementName))
                throw new ArgumentNullException(nameof(elementName));

            _namespace = @namespace;
            _elementName = elementName;
            _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);

            _dataConsumerEntityControllers.ControllerCreated += (c, a) =>
            {
                ControllerCreated?.Invoke(c, a);
            };
            _dataConsumerEntityControllers.ControllerRemoved += (c, a) =>
            {
                ControllerRemoved?.Invoke(c, a);
            };
        }

        /// <summary>
        /// Only copies the configurations; no driver exists until Initialize runs.
        /// </summary>
        protected SubSystemDevicesDataInterface(string @namespace, string elementName, IEnumerable<IConnectorConfiguration> connectorConfigurations)
                : this(@namespace, elementName)
        {
            if (connectorConfigurations is null) throw new ArgumentNullException(nameof(connectorConfigurations));
            _connectorConfigurations.AddRange(connectorConfigurations);
        }

        /// <summary>
        /// The reader must already be positioned on this subsystem's element, because ReadXml
        /// checks its name immediately.
        /// </summary>
        protected SubSystemDevicesDataInterface(string @namespace, string elementName, XmlReader reader)
        : this(@namespace, elementName)
        {
            if (reader == null)
                throw new ArgumentNullException(nameof(reader));

            ReadXml(reader);
        }

        #endregion

        #region Public

        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            if (_dataConsumerEntityControllers == null) throw new InvalidOperationException("A context was not previously assigned to the object.");
            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            _dataConsumerEntityControllers.UnregisterDataProvider(dataProvider);
        }

        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            // Hands the data on to the provider-side controllers whichever provider sent it.
            _dataProviderEntityControllers.ProvideData(consumedData);
        }

        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            // Throws until drivers have been started, including when there are no drivers at all.
            if (_dataProviderEntityControllers == null) throw new InvalidOperationException("A context was not previously assigned to the object.");
            _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        public void UnregisterDataConsumer(IDataConsumer dataConsumer)
        {
            // The null-conditional makes unregistering before start or after stop a no-op.
            _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Only the local name is compared; the namespace of the element is not checked.
            if (reader.LocalName != _elementName)
            {
                throw new ArgumentException(
                    "Unexpected element name - expected: " + _elementName, nameof(reader));
            }

            // Captured before Read, because Read moves the reader off the start tag; for a
            // self-closing element there is no end tag, so the method returns without
            // ReadEndElement.
            bool isEmptyElement = reader.IsEmptyElement;

            reader.Read();

            if (isEmptyElement)
                return;

            // Consumes consecutive connector configuration elements until the provider reports
            // none, then expects this element's end tag; results are appended to any
            // configurations already held.
            while (ConnectorConfigurationsProvider.TryGetConnectorConfiguration(reader, out IConnectorConfiguration connectorConfiguration))
                _connectorConfigurations.Add(connectorConfiguration);

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // Drivers exist only after Initialize, and their configurations are what gets written.
            CheckInitialization();

            writer.WriteStartElement(_elementName, _namespace);

            // Writes the drivers' configurations rather than _connectorConfigurations; after
            // Initialize or SetSubDataInterfacesConfigurations there is exactly one per driver.
            foreach (IDeviceSubDataInterface driver in _dataInterfaceDrivers)
            {
                driver.ConnectorConfiguration.WriteXml(writer);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// If there are unmanaged resources, they should be freed here.
        /// </summary>
        public void Dispose()
        {
            // Let's stop any thread that might run now
            foreach (var dataInterfaceDriver in _dataInterfaceDrivers)
            {
                try
                {
                    // The handler is detached before disposal, and an exception from one driver is
                    // logged at Debug level so the loop still disposes the rest.
                    dataInterfaceDriver.ConfigurationChanged -= OnConnectorConfigurationChanged;
                    dataInterfaceDriver.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.Debug(ex, "Disposing driver");
                }
            }
        }

        #endregion

        #region ISubSystemSpecificDataInterface Members

        public abstract void ReadConfigurationAndUpdateSubDataInterfaces(LantariaConfiguration configuration,
            ConcurrentBag<ResultInfo> results, ConcurrentBag<DeviceMetadata> metadata,
            bool handlesDevicesConfigurationConflicts, bool getProtectionConfigurationOnly, CancellationToken cancellationToken);

        /// <summary>
        /// Initializes the data interface, making it ready for sending commands
        /// </summary>
        public void Initialize()
        {
            if (_isInitialized)
                throw new InvalidOperationException("Sub-System interface can not be initialized more than once.");

            lock (_lock)
            {
                // _dataInterfaceDrivers is replaced with one driver per configuration, in the same
                // order.
                _dataInterfaceDrivers.Clear();

                foreach (var connectorConfiguration in _connectorConfigurations)
                {
                    var dataInterfaceDriver = CreateDriver(connectorConfiguration);
                    _dataInterfaceDrivers.Add(dataInterfaceDriver);

                    // Dictionary.Add throws if CreateDriver returns the same instance for two
                    // configurations.
                    _readingOperationsByDataInterfaceDriver.Add(dataInterfaceDriver,
                            new OperationInfo(string.Format(Resources.ReadOperationText,
                                dataInterfaceDriver.DeviceName)));
                }

                _isInitialized = true;
            }
        }

        public abstract void SendCommand(ICommandItem commandItem);

        public void HandleFullConfigurationLoaded()
        {
            // Starting and the ConfigurationLoaded event both run under _lock, so event handlers
            // execute while it is held.
            lock (_lock)
            {
                // When every driver is already started this does nothing, so a repeated call only
                // raises ConfigurationLoaded again.
                StartDataInterfaceDrivers();
                NotifyConfigurationLoaded();
            }
        }

        protected void CheckInitialization()
        {
            if (_isInitialized == false)
                throw new InvalidOperationException("Sub-System interface is not initialized.");
        }

        /// <summary>
        /// Builds the new drivers before stopping the old ones; devices for which no network
        /// identifier can be built are skipped and get no driver.
        /// </summary>
        protected void SetSubDataInterfacesConfigurations(List<IConnectableDevice> connectableDevices, string cymeDorConfiguration = null)
        {
            var newDriversAndConnectorConfigurations =
                            new List<(IConnectorConfiguration ConnectorConfiguration, IConnectableDevice ConnectableDevice, IDeviceSubDataInterface Driver)> ();
            foreach (var connectableDevice in connectableDevices)
            {
                if (NetworkDeviceIdentifierHelper.TryBuildNetworkDevice(connectableDevice, out NetworkDeviceIdentifier networkDeviceIdentifier))
                {
                    var newConnectorConfiguration = DevicesConfigurerHelper.GenerateConnectorConfiguration(
                                                                    networkDeviceIdentifier);
                    newDriversAndConnectorConfigurations.Add(
                        (
                            newConnectorConfiguration,
                            connectableDevice,
                            this.CreateDriver(newConnectorConfiguration)
                        ));
                }
            }

            // Stops the current drivers, which throws if Initialize has not run; the new drivers
            // are not started here, so HandleFullConfigurationLoaded is needed again.
            StopDataInterfaceDrivers();

            _connectorConfigurations = newDriversAndConnectorConfigurations.Select(c => c.ConnectorConfiguration).ToList();
            _dataInterfaceDrivers = newDriversAndConnectorConfigurations.Select(c => c.Driver).ToList();

            _readingOperationsByDataInterfaceDriver.Clear();
            foreach (var dataInterfaceDriver in _dataInterfaceDrivers)
                _readingOperationsByDataInterfaceDriver.Add(dataInterfaceDriver,
                        new OperationInfo(string.Format(Resources.ReadOperationText,
                            dataInterfaceDriver.DeviceName)));
            
            // The tuple keeps each new driver paired with the device it was built from, so each
            // receives its own read configuration.
            newDriversAndConnectorConfigurations.ForEach(d => d.Driver.SetReadConfiguration(d.ConnectableDevice));
        }

        /// <summary>
        /// <see cref="SubSystemDevicesDataInterface.ConfigurationLoaded"/>
        /// </summary>
        protected void NotifyConfigurationLoaded()
        {
            ConfigurationLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sources that are not drivers are ignored. Status goes to InProgress first, then
        /// Information sets Finished without recording the result, Warning records it and leaves
        /// InProgress, and Error records it and sets Error; any other value throws.
        /// </summary>
        protected void OnReadBackReaderModuleStatusChange(object source, ResultInfo result, ConcurrentBag<ResultInfo> results)
        {
            if (source is IDeviceSubDataInterface driver)
            {
                var operationInfo = _readingOperationsByDataInterfaceDriver[driver];
                operationInfo.CurrentStatus = OperationStatus.InProgress;

                switch (result.Result)
                {
                    case Result.Information:
                        operationInfo.CurrentStatus = OperationStatus.Finished;

                        break;
                    case Result.Warning:
                        results.Add(result);
                        break;
                    case Result.Error:
                        results.Add(result);
                        operationInfo.CurrentStatus = OperationStatus.Error;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        protected void SetReadingOperationStatusByDataInterfaceDriver(IDeviceSubDataInterface deviceSubDataInterface,
            OperationStatus operationStatus)
        {
            // Throws KeyNotFoundException for a driver this instance does not manage.
            _readingOperationsByDataInterfaceDriver[deviceSubDataInterface].CurrentStatus = operationStatus;
        }

        protected abstract IDeviceSubDataInterface CreateDriver(IConnectorConfiguration connectorConfiguration);

        /// <summary>
        /// Resolver passed to DataProviderEntityControllers: finds the registered provider offering
        /// the entity's identifier and returns its controller with standard-rate and pre-buffered
        /// data. SingleOrDefault throws if two providers offer the same identifier; if none does,
        /// the error is logged and an empty sequence returned.
        /// </summary>
        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity lantariaEntity)
        {
            var dataProvider = _dataConsumerEntityControllers.RegisteredDataProviders.SingleOrDefault(p =>
                                p.ProvidedEntities.ContainsKey(lantariaEntity.Identifier));

            if (dataProvider != null)
            {
                return
                    [
                        _dataConsumerEntityControllers.GetController(dataProvider, lantariaEntity.Identifier,
                            DataCreationFlag.StandardRateData | DataCreationFlag.PreBufferedData)
                    ];
            }

            _logger.Error($"Controller for Entity '{lantariaEntity.EntityName}' with Identifier '{lantariaEntity.Identifier}' was not found.");
            return [];
        }

        private void OnConnectorConfigurationChanged(IDeviceSubDataInterface deviceSubDataInterface, EventArgs args)
        {
            // Non-blocking, so a thread finding the lock taken returns at once without stopping
            // drivers or raising the event.
            if (Monitor.TryEnter(_configurationChangeSynclock))
            {
                try
                {
                    StopDataInterfaceDrivers();
                }
                finally
                {
                    Monitor.Exit(_configurationChangeSynclock);
                }

                // Raised after the lock is released, once per handled notification; the drivers
                // stay stopped until started again.
                ConfigurationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void StartDataInterfaceDrivers()
        {
            var providedEntities = new List<ILantariaEntity>();

            // All is true for an empty list, so with no drivers this returns before any provider
            // controllers are created.
            if (ManagedDataInterfaceDrivers.All(c => c.Started)) return;

            // Start is all-or-nothing: a mix of started and unstarted drivers throws rather than
            // starting the rest.
            if (ManagedDataInterfaceDrivers.Any(c => c.Started))
                throw new InvalidOperationException("Some drivers were already started up");

            // Drivers whose configuration was not read or failed to read are left unstarted and
            // contribute no entities.
            foreach (var driver in ManagedDataInterfaceDrivers.Where(
                c => c.ConfigurationReadStatus != ConfigurationReadStatus.NotRead &&
                     c.ConfigurationReadStatus != ConfigurationReadStatus.FailedToRead))
            {
                // Per driver: initialize, register this object as its consumer and it as a
                // provider here so the resolver can find it, subscribe to changes, collect its
                // entities, then start it.
                driver.InitializeDriver();

                driver.RegisterDataConsumer(this);
                RegisterDataProvider(driver);

                driver.ConfigurationChanged += OnConnectorConfigurationChanged;
                providedEntities.AddRange(driver.ProvidedEntities.Values);
                driver.Start();
            }

            // Created after every driver has started, over the entities of all of them, with
            // GetSourceDataControllers resolving each entity's source.
            _dataProviderEntityControllers = new DataProviderEntityControllers(this, providedEntities, GetSourceDataControllers);

            _dataProviderEntityControllers.InitializeControllers();
        }

        private void StopDataInterfaceDrivers()
        {
            CheckInitialization();

            lock (_lock)
            {
                // Provider controllers are disposed first, so outside consumers are detached
                // before any driver stops.
                _dataProviderEntityControllers?.Dispose();
                _dataProviderEntityControllers = null;

                // Only drivers that both initialized successfully and started are stopped; for
                // each one: stop, detach the change handler, unregister this consumer,
                // uninitialize.
                foreach (var manageDataInterfaceDriver in ManagedDataInterfaceDrivers.Where(
                    c => c.InitializedSuccessfully && c.Started))
                {
                    manageDataInterfaceDriver.Stop();
                    manageDataInterfaceDriver.ConfigurationChanged -= OnConnectorConfigurationChanged;
                    manageDataInterfaceDriver.UnregisterDataConsumer(this);

                    manageDataInterfaceDriver.UninitializeDriver();
                }
            }
        }

        #endregion
    }
}
