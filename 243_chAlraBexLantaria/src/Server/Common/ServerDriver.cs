/*
 * Bridges a set of device drivers to the rest of the server: it consumes data from its own device
 * drivers and provides that data to its registered consumers. OnInitialize wires everything up. It
 * creates the consumer-side controllers and reads the active configuration. It then builds drivers
 * for the active devices only, indexes their entities into ProvidedEntities, creates the
 * provider-side controllers and registers each device driver as a data provider. OnStart checks
 * the license, initializes the provider controllers and starts the device drivers, and OnStop
 * stops the started ones. Most members rely on fields set in OnInitialize, so it must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.DataProviders;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Server.Common;

public abstract partial class ServerDriver<TDeviceDriver>
    : CoreComponent, IServerDriver
    where TDeviceDriver : IDeviceDriver
{
    #region Fields

    /// <summary>
    /// Static in a generic class, so each closed TDeviceDriver type gets its own field, all sharing
    /// the same logger name.
    /// </summary>
    private static Logger _logger = LoggerProvider.GetLogger("Lantaria.Server.Driver");

    private readonly IConfigurationManager _configurationManager;
    /// <summary>
    /// Stays null after OnInitialize when there is no active configuration, which blocks consumer
    /// registration and starting.
    /// </summary>
    private DataProviderEntityControllers? _dataProviderEntityControllers;
    /// <summary>
    /// Set in OnInitialize whether or not a configuration exists.
    /// </summary>
    private DataConsumerEntityControllers? _dataConsumerEntityControllers;

    #endregion Fields

    #region Constructors

    protected ServerDriver(IConfigurationManager configurationManager)
    {
        _configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
    }

    #endregion Constructors

    /// <summary>
    /// Raised by re-raising the matching event of the consumer-side controllers subscribed in
    /// OnInitialize.
    /// </summary>
    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>? ControllerCreated;
    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>? ControllerRemoved;
    public event EventHandler? MinimumUpdateRateChanged;

    #region Properties

    /// <summary>
    /// Null until OnInitialize finds an active configuration.
    /// </summary>
    protected IEnumerable<TDeviceDriver>? DeviceDrivers { get; private set;}
    public IEnumerable<IDevice>? ManagedDevices { get; private set; }
    /// <summary>
    /// Keyed by entity identifier across all device drivers, built in OnInitialize.
    /// </summary>
    public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity>? ProvidedEntities { get; private set; }
    public string ProviderName => Name;

    public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers!.ConsumedEntityControllers;

    public TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;

    /// <summary>
    /// Gets the drivers's internal name.
    /// </summary>
    public abstract string Name { get; }

    #endregion Properties

    #region Public methods

    /// <summary>
    /// Registers the <paramref name="dataConsumer"/> to receive data.
    /// </summary>
    public void RegisterDataConsumer(IDataConsumer dataConsumer)
    {
        // Thrown before initialization and also when initialization found no active configuration.
        if (_dataProviderEntityControllers is null)
        {
            throw new InvalidOperationException(nameof(_dataProviderEntityControllers));
        }

        _dataProviderEntityControllers!.RegisterDataConsumer(dataConsumer);
    }

    /// <summary>
    /// Unregisters the <paramref name="dataConsumer"/> from receiving data.
    /// </summary>
    public void UnregisterDataConsumer(IDataConsumer dataConsumer)
    {
        // A missing controller set makes this a silent no-op, unlike registration.
        _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
    }

    /// <summary>
    /// Component produces data on demand.
    /// </summary>
    /// <remarks>
    /// This is synchronous and results will be supplied asynchronously by <see cref="ProvideData"/>
    /// </remarks>
    /// <param name="preLoggingInformation">PreLogging information</param>
    public void RequestData(PreLoggingInformation preLoggingInformation)
    {
        // When prelogging is not supported, the request is dropped without any error.
        if (SupportPreLoggingRequest)
        {
            HandlePreLoggingRequest(preLoggingInformation);
        }
    }

    #endregion Public methods

    #region IDataConsumer members

    public void RegisterDataProvider(IDataProvider dataProvider)
    {
        if (_dataConsumerEntityControllers is null)
        {
            throw new InvalidOperationException(nameof(_dataConsumerEntityControllers));
        }
        _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
    }

    public void UnregisterDataProvider(IDataProvider dataProvider)
    {
        // Unlike RegisterDataProvider there is no guard, so this requires OnInitialize to have
        // run.
        _dataConsumerEntityControllers!.UnregisterDataProvider(dataProvider);
    }

    public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
    {
        // Data arriving from a device driver is handed straight to the provider-side controllers,
        // relaying it to this driver's own consumers.
        _dataProviderEntityControllers!.ProvideData(consumedData);
    }

    #endregion IDataConsumer members

    protected sealed override void OnInitialize()
    {
        // Created before the configuration check, so consumer registration works even without a
        // configuration.
        _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
        _dataConsumerEntityControllers.ControllerCreated += (c, a) => ControllerCreated?.Invoke(c, a);
        _dataConsumerEntityControllers.ControllerRemoved += (c, a) => ControllerRemoved?.Invoke(c, a);

        var lantariaConfiguration = _configurationManager.ActiveConfiguration;

        if (lantariaConfiguration != null)
        {
            ManagedDevices = GetManagedDevices(lantariaConfiguration);

            // Inactive devices stay listed in ManagedDevices but get no device driver.
            var activeDevices = ManagedDevices.Where(d => d.IsActive).ToArray();

            DeviceDrivers = CreateDeviceDrivers(activeDevices);

            // ToDictionary throws if two device drivers expose the same identifier.
            ProvidedEntities = DeviceDrivers.SelectMany(d => d.ProvidedEntities.Values).ToDictionary(e => e.Identifier);

            // GetSourceDataControllers is passed as a callback; it searches the providers
            // registered by the loop below.
            _dataProviderEntityControllers = new DataProviderEntityControllers(this, ProvidedEntities,
                GetSourceDataControllers);

            foreach (var deviceDriver in DeviceDrivers)
            {
                RegisterDataProvider(deviceDriver);
            }
        }
    }

    protected abstract IEnumerable<TDeviceDriver> CreateDeviceDrivers(IEnumerable<IDevice> devices);

    protected abstract IEnumerable<IDevice> GetManagedDevices(ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration configuration);

    /// <summary>
    /// Returning true with no drivers means the driver is treated as started; false is returned
    /// only when there is no configuration.
    /// </summary>
    protected sealed override bool OnStart()
    {
        // The license is checked before anything is started; failure throws rather than returning
        // false.
        if (!LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, LantariaLantariaLicenseElement.Entity))
        {
            throw new LicenseException(LantariaProductInfoParser.Instance.Guid, LantariaLantariaLicenseElement.Entity, Properties.Resources.ResourceManager,
                nameof(Properties.Resources.LicenseCheckoutError), this.ComponentId.Name);
        }

        if (ProvidedEntities != null)
        {
            // With every device inactive the driver reports success but neither initializes
            // controllers nor starts anything.
            if (!DeviceDrivers!.Any())
            {
                _logger.Information("All instances of {driverName} are disabled.", Name);
                return true;                
            }
            // Controllers are initialized before any device driver is started.
            _dataProviderEntityControllers!.InitializeControllers();

            foreach (var deviceDriver in DeviceDrivers)
            {
                deviceDriver.Start();
            }

            _logger.Information("{driverName} member driver(s) started. {numOfDeviceDrivers} device driver active", Name, DeviceDrivers.Count());

            return true;
        }
        else
        {
            _logger.Information("{driverName} not started", Name);
            return false;
        }
    }

    protected sealed override void OnStop()
    {
        if (DeviceDrivers != null)
        {
            foreach (var deviceDriver in DeviceDrivers)
            {
                try
                {
                    // Only started drivers are stopped. Each failure is logged inside the loop, so
                    // one failing driver does not keep the rest running.
                    if(deviceDriver.Started)
                        deviceDriver.Stop();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            }

            _logger.Information("{driverName} driver stopped", Name);
        }
    }

    /// <summary>
    /// Lets derived drivers push data themselves; requires initialization with an active
    /// configuration.
    /// </summary>
    protected void ProvideData(IConsumedData consumedData)
    {
        _dataProviderEntityControllers!.ProvideData(consumedData);
    }

    /// <summary>
    /// Resolves the controller that feeds a provided entity. Among registered providers, it finds
    /// the one whose ProvidedEntities contain the entity's identifier and returns a one-element
    /// array holding its standard-rate controller. SingleOrDefault throws if two providers contain
    /// the identifier. With none, the error is logged and then thrown.
    /// </summary>
    private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity providedEntity)
    {
        // The provided entity refers to an ILantariaSensorData which is the source of the sensor value
        var provider = _dataConsumerEntityControllers!.RegisteredDataProviders
            .SingleOrDefault(p => p.ProvidedEntities.ContainsKey(providedEntity.Identifier));

        if (provider != null)
        {
            return new[]
            {
                _dataConsumerEntityControllers.GetController(provider, providedEntity.Identifier,
                    DataCreationFlag.StandardRateData)
            };
        }
        _logger.Error($"{providedEntity.EntityName}.SourceSensorDataIdentifier {providedEntity.Identifier}");
        throw new InvalidOperationException($"{providedEntity.EntityName}.SourceSensorDataIdentifier {providedEntity.Identifier}");
    }

    private void HandlePreLoggingRequest(PreLoggingInformation preLoggingInformation)
    {
        // One request is built from the information and the same instance is passed to every
        // device driver.
        var request = new PreLoggingRequest(
            preLoggingInformation.DataRate, preLoggingInformation.To, preLoggingInformation.DataEntities,
            preLoggingInformation.PreLoggingDuration, preLoggingInformation.PreLoggingRequestIdentifier);
        // Throws if no configuration was active at initialization, since DeviceDrivers is then
        // null.
        foreach (var deviceDriver in DeviceDrivers!)
        {
            deviceDriver.HandlePreLoggingRequest(request);
        }
    }

    /// <summary>
    /// Driver supports PreLogging request from some consumer
    /// </summary>
    protected abstract bool SupportPreLoggingRequest { get; }

    /// <summary>
    /// Gets the driver identifier.
    /// </summary>
    public abstract DataHandlerIdentifier Identifier { get; }

    /// <summary>
    /// Gets the package to which the driver belongs.
    /// </summary>
    public abstract PackageIdentifier Package { get; }
}
