/*
 * Combines a list of sub-system device data interfaces into one data interface that reports
 * configuration, status, states, events, live data and commands through providers built over that
 * list. The list is filled in one of three ways: from ready-made sub-interfaces, from identifiers
 * resolved through a factory lookup, or from XML in ReadXml. After the list is filled, Initialize
 * creates every provider over the same list, initializes each sub-interface and subscribes to its
 * drivers' connection changes. It then builds the identifier from the sub-interface identifiers,
 * so the list must be complete before Initialize runs. The connection state is a local flag that
 * only Connect and Disconnect change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Commands;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Commands;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.LiveData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.States;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Status;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Status;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;

public class DevicesDataInterface : IDevicesDataInterface
{
    #region Static Fields and Constants

    /// <summary>
    /// These capability constants back the explicit IDataInterface support properties; historical
    /// data is marked unsupported, matching HistoricalDataProvider, which throws on every read.
    /// </summary>
    internal const DataSupport LIVE_DATA_SUPPORT = DataSupport.Supported;
    internal const DataSupport HISTORICAL_DATA_SUPPORT = DataSupport.NotSupported;

    internal const DataSupport STATIC_DATA_SUPPORT = DataSupport.Supported;
    internal const DataSupport DYNAMIC_DATA_SUPPORT = DataSupport.Supported;

    internal const bool IS_EVENTS_SUPPORTED = true;

    internal const bool IS_COMMANDS_SUPPORTED = true;

    internal const bool IS_STATED_SUPPORTED = true;
    internal const bool IS_LIVE_DATA_SUPPORTED = true;
    /// <summary>
    /// False here matches IDataInterface.AccessRightsProvider, which always throws.
    /// </summary>
    internal const bool IS_ACCESS_RIGHTS_SUPPORTED = false;

    /// <summary>
    /// Used only in Dispose, to log a sub-interface whose disposal throws without stopping the
    /// others.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DevicesDataInterface));

    #endregion

    #region Instance Fields

    /// <summary>
    /// Filled by a constructor or ReadXml before Initialize; every provider and the identifier are
    /// built from this same list instance.
    /// </summary>
    private readonly List<ISubSystemDevicesDataInterface> _subSystemDevicesDataInterfaces = [];

    /// <summary>
    /// Only the first constructor overrides this default of true; it reaches the configuration
    /// provider when Initialize creates it.
    /// </summary>
    private readonly bool _incrementConfigurationRevision = true;

    /// <summary>
    /// Stays false except when set by the first constructor; like the revision flag, it is only
    /// read when Initialize creates the configuration provider.
    /// </summary>
    private readonly bool _getProtectionConfigurationOnly;

    /// <summary>
    /// Assigned at the end of Initialize, so ConfigurationIdentifier and Identifier need Initialize
    /// to have run.
    /// </summary>
    private DevicesDataInterfaceIdentifier _id;

    private DevicesConfigurationProvider _configurationProvider;

    private DevicesAnalysisParametersProvider _analysisParametersProvider;

    private DevicesLiveDataProvider? _liveDataProvider;

    private DevicesCommandsProvider _commandsProvider;

    private DevicesStatesProvider _statesProvider;

    private DevicesEventsProvider _eventsProvider;

    private DevicesStatusProvider _statusProvider;

    private ConnectedObjectConnectionState _connectionState;

    #endregion

    #region Constructors, Destructor and Finalizer

    /// <summary>
    /// Creation of DevicesDataInterface based on already created ISubDataInterfaces
    /// </summary>
    /// <param name="subDataInterfaces"></param>
    /// <param name="handleDevicesConfigurationConflicts"></param>
    /// <param name="startDataInterfacesDrivers"></param>
    /// <exception cref="ArgumentNullException"></exception>
    internal DevicesDataInterface(IEnumerable<ISubSystemDevicesDataInterface> subDataInterfaces,
        bool handleDevicesConfigurationConflicts,
        bool startDataInterfacesDrivers,
        bool incrementConfigurationRevision,
        bool getProtectionConfigurationOnly)
    {
        // The two configuration flags are stored before Initialize because Initialize hands them
        // to DevicesConfigurationProvider.
        if (subDataInterfaces is null)
        {
            throw new ArgumentNullException(nameof(subDataInterfaces));
        }

        HandleDevicesConfigurationConflicts = handleDevicesConfigurationConflicts;
        StartDataInterfacesDrivers = startDataInterfacesDrivers;

        _incrementConfigurationRevision = incrementConfigurationRevision;

        _getProtectionConfigurationOnly = getProtectionConfigurationOnly;

        // The sub-interfaces must be added before Initialize so that the providers and the
        // identifier include them.
        _subSystemDevicesDataInterfaces.AddRange(subDataInterfaces);

        Initialize();
    }

    /// <summary>
    /// ReadXml both fills the list and calls Initialize; HandleDevicesConfigurationConflicts stays
    /// false here, since only the first constructor sets it.
    /// </summary>
    internal DevicesDataInterface(XmlReader reader)
    {
        if (reader is null)
        {
            throw new ArgumentNullException(nameof(reader));
        }

        ((IDataInterface)this).ReadXml(reader);

        StartDataInterfacesDrivers = true;
    }

    /// <summary>
    /// Creation of DevicesDataInterface based on DevicesDataInterfaceIdentifier
    /// </summary>
    /// <param name="devicesDataInterfaceIdentifier"></param>
    /// <param name="startDataInterfacesDrivers"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public DevicesDataInterface(DevicesDataInterfaceIdentifier devicesDataInterfaceIdentifier,
        bool startDataInterfacesDrivers)
    {
        if (devicesDataInterfaceIdentifier is null)
        {
            throw new ArgumentNullException(nameof(devicesDataInterfaceIdentifier));
        }

        // Each identifier is resolved through the factory lookup by its FactoryKey before
        // Initialize builds the providers.
        LoadSubDataInterfaces(devicesDataInterfaceIdentifier.SubDataInterfacesIdentifiers);

        Initialize();

        // Initialize does not read this property, so assigning it afterwards does not change how
        // the providers are created.
        StartDataInterfacesDrivers = startDataInterfacesDrivers;
    }

    /// <summary>
    /// Leaves HandleDevicesConfigurationConflicts and StartDataInterfacesDrivers false and the
    /// configuration flags at their field defaults.
    /// </summary>
    public DevicesDataInterface(IEnumerable<DeviceSubDataInterfaceIdentifier> subDataInterfaceIdentifiers)
    {
        if (subDataInterfaceIdentifiers is null)
        {
            throw new ArgumentNullException(nameof(subDataInterfaceIdentifiers));
        }

        LoadSubDataInterfaces(subDataInterfaceIdentifiers);

        Initialize();
    }

    /// <summary>
    /// Leaves the list empty and all providers unset; the providers and identifier exist only after
    /// IDataInterface.ReadXml, which ends with Initialize.
    /// </summary>
    internal DevicesDataInterface()
    {
    }

    #endregion

    #region Events

    public event EventHandler? TimeZoneInfoChanged;

    public event EventHandler<DataInterfaceIdentifierChangedEventArgs>? DataInterfaceIdentifierChanged;
    public event EventHandler<IDataInterface, EventArgs<ConnectedObjectConnectionState>>? ConnectionStateChanged;
    /// <summary>
    /// Raised by OnSubDataInterfaceConnectionStateChanged for each connection change of any managed
    /// driver of any sub-interface.
    /// </summary>
    public event EventHandler<IDataInterface, EventArgs<ISubDataInterface, ConnectedObjectConnectionState>>? SubObjectConnectionStateChanged;

    #endregion

    #region Properties

    /// <summary>
    /// A new identifier is built on each read from the unique id of _id; assigning a value always
    /// throws.
    /// </summary>
    public LantariaConfigurationIdentifier ConfigurationIdentifier
    {
        get => new LantariaConfigurationIdentifier(_id.UniqueId, false);

        set => throw new NotSupportedException();
    }

    public bool HandleDevicesConfigurationConflicts { get; }

    public bool StartDataInterfacesDrivers { get; }

    IEnumerable<ISubDataInterface> IMultiConnectedObject<IDataInterface, ISubDataInterface>.SubConnectedObjects =>
        SubConnectedObjects;

    /// <summary>
    /// Flattens the drivers of every sub-interface in list order; the query is re-evaluated on each
    /// enumeration, so later driver changes show up.
    /// </summary>
    public IEnumerable<IDeviceSubDataInterface> SubConnectedObjects =>
        _subSystemDevicesDataInterfaces.SelectMany(s => s.ManagedDataInterfaceDrivers);

    #endregion

    #region Instance Methods

    /// <summary>
    /// Both checks report success without contacting any sub-interface.
    /// </summary>
    public bool IsReachable() => true;

    public bool CheckConnection() => true;

    /// <summary>
    /// Connect and Disconnect only set the flag; they neither touch the sub-interfaces nor raise
    /// ConnectionStateChanged.
    /// </summary>
    public void Connect() => _connectionState = ConnectedObjectConnectionState.Connected;

    public void Disconnect() => _connectionState = ConnectedObjectConnectionState.Disconnected;

    #endregion

    #region Instance Properties

    #region Implementation of IDataInterface

    public DataInterfaceType Type => DevicesDataInterfaceIdentifier.DataInterfaceType;

    string IDataInterface.Name => Properties.Resources.DataInterfaceName;

    /// <summary>
    /// Joins every resolved location with the UI culture's list separator, e.g. "A" and "B" with
    /// separator "," give "A,B".
    /// </summary>
    public string Location =>
        string.Join(CultureInfo.CurrentUICulture.TextInfo.ListSeparator,
            _subSystemDevicesDataInterfaces.SelectMany(d => d.ResolvedLocations));

    public string DisplayName
    {
        get
        {
            string deviceNames = string.Join(CultureInfo.CurrentUICulture.TextInfo.ListSeparator,
                _subSystemDevicesDataInterfaces.SelectMany(d => d.DevicesNames));

            // If the join yields an empty string (no sub-interfaces, or only empty names), the
            // resource name is shown instead, e.g. "Pump1" and "Pump2" under "," give
            // "Pump1,Pump2".
            return deviceNames == string.Empty
                ? Properties.Resources.DataInterfaceName
                : deviceNames;
        }
    }

    string IDataInterface.ConnectionName => Properties.Resources.DataInterfaceConnectionName;

    public bool IsLocal => false;

    public IDataInterfaceIdentifier Identifier => _id;

    ConnectedObjectConnectionState IConnectedObject<IDataInterface>.ConnectionState => _connectionState;

    /// <summary>
    /// Maps the flag to a state with a message; the Recovering text is formatted with the time of
    /// this read, and any value other than the three listed throws.
    /// </summary>
    ConnectionState IDataInterface.ConnectionState
    {
        get
        {
            switch (_connectionState)
            {
                case ConnectedObjectConnectionState.Connected:
                    return new ConnectionState(_connectionState,
                        Properties.Resources.DataInterface_ConnectionState_ConnectedToDevice);
                case ConnectedObjectConnectionState.Disconnected:
                    return new ConnectionState(_connectionState,
                        CommonResources.DataInterface_ConnectionState_Disconnected);
                case ConnectedObjectConnectionState.Recovering:
                    return new ConnectionState(_connectionState,
                        string.Format(
                            CommonResources.DataInterface_ConnectionState_TryingToConnectSince, DateTime.Now));
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    bool IConnectedObject<IDataInterface>.IsConnected => _connectionState ==
                                                         ConnectedObjectConnectionState.Connected;

    /// <summary>
    /// The connected machine has a different DataInterface version.
    /// When disconnected true means the DataInterface has to be unloaded.
    /// </summary>
    public bool IsVersionCompatible => true;

    public DevicesConfigurationProvider ConfigurationProvider => _configurationProvider;

    public IAnalysisParametersProvider AnalysisParametersProvider => _analysisParametersProvider;

    IConfigurationProvider IDataInterface.ConfigurationProvider => ConfigurationProvider;

    public DevicesLiveDataProvider? LiveDataProvider => _liveDataProvider;

    public DevicesStatesProvider StatesProvider => _statesProvider;

    public DevicesStatusProvider StatusProvider => _statusProvider;

    public bool IsStatusSupported => true;

    IStatusProvider IDataInterface.StatusProvider => StatusProvider;

    ILiveDataProvider? IDataInterface.LiveDataProvider => LiveDataProvider;

    DataSupport IDataInterface.LiveDataSupport => LIVE_DATA_SUPPORT;

    /// <summary>
    /// Every read throws; callers must check IDataInterface.HistoricalDataSupport first.
    /// </summary>
    public IHistoricalDataProvider? HistoricalDataProvider
    {
        get
        {
            throw new NotSupportedException(GitId.IEODTWCIFT);
        }
    }

    DataSupport IDataInterface.HistoricalDataSupport => HISTORICAL_DATA_SUPPORT;

    DataSupport IDataInterface.StaticDataSupport => STATIC_DATA_SUPPORT;

    DataSupport IDataInterface.DynamicDataSupport => DYNAMIC_DATA_SUPPORT;

    IEventsProvider IDataInterface.EventsProvider => _eventsProvider;

    bool IDataInterface.IsEventsSupported => IS_EVENTS_SUPPORTED;

    public ICommandsProvider CommandProvider => _commandsProvider;

    bool IDataInterface.IsCommandSupported => IS_COMMANDS_SUPPORTED;

    IStatesProvider IDataInterface.StatesProvider => StatesProvider;

    bool IDataInterface.IsStatesSupported => IS_STATED_SUPPORTED;

    TimeZoneInfo IDataInterface.TimeZoneInfo
    {
        get
        {
            // Clearing the cache makes TimeZoneInfo.Local reflect a system time zone change made
            // since the last read.
            TimeZoneInfo.ClearCachedData();
            return TimeZoneInfo.Local;
        }
    }

    /// <summary>
    /// Every read throws; callers must check IsAccessRightsSupported first.
    /// </summary>
    IAccessRightsProvider IDataInterface.AccessRightsProvider => throw new NotSupportedException();

    bool IDataInterface.IsAccessRightsSupported => IS_ACCESS_RIGHTS_SUPPORTED;

    #endregion

    #endregion

    #region Implementation of IDataInterface

    /// <summary>
    /// No updater is offered, and IsUpdateRequired always reports that no update is needed.
    /// </summary>
    IBackgroundWorker? IDataInterface.GetUpdater() => null;

    bool IDataInterface.IsUpdateRequired(out bool isDataRepositoryTooRecent)
    {
        isDataRepositoryTooRecent = false;
        return false;
    }

    #endregion

    #region Instance Methods

    #region Interface IXmlSerializable

    /// <summary>
    /// Expects the reader on the wrapping element; after stepping inside, each element whose local
    /// name maps to a registered factory is turned into a sub-interface. The first element with no
    /// matching factory ends the loop and stays current in the reader. The loop relies on
    /// CreateSubDataInterface moving the reader past the element it consumes.
    /// </summary>
    void IDataInterface.ReadXml(XmlReader reader)
    {
        if (reader.LocalName != GitId.IJDICMIQMM)
        {
            throw new ArgumentException(GitId.IENSPIIDSK, GitId.IELDLMJWIA);
        }

        // Moves from the wrapping element to its first child, where the sub-interface elements
        // begin.
        reader.Read();

        bool endSubDataInterfaces = false;
        while (!endSubDataInterfaces)
        {
            IDevicesSubDataInterfaceFactoryFactory? devicesSubDataInterfaceFactoryFactory =
                DevicesSubDataInterfaceFactoryFactoryProvider.GetFactoryByDevicesSubDataInterfaceSerializationName(
                    reader.LocalName);
            if (devicesSubDataInterfaceFactoryFactory is not null)
            {
                ISubSystemDevicesDataInterface subSystemDevicesDataInterface = devicesSubDataInterfaceFactoryFactory
                    .Create()
                    .CreateSubDataInterface(reader);

                _subSystemDevicesDataInterfaces.Add(subSystemDevicesDataInterface);
            }
            else
            {
                endSubDataInterfaces = true;
            }
        }

        // Initialize runs only after every sub-interface has been read, so the providers see the
        // complete list.
        Initialize();
    }

    /// <summary>
    /// Writes a wrapping element in the devices namespace and lets each sub-interface write itself
    /// in list order, which is the order ReadXml reads them back.
    /// </summary>
    void IDataInterface.WriteXml(XmlWriter writer, string projectPath)
    {
        writer.WriteStartElement(GitId.IKCIIJSG, DevicesSerializationConstants.NAMESPACE);

        // List are not themselves IXmlSerializable, so we are doing it manually here.
        foreach (ISubSystemDevicesDataInterface subSystemDevicesDataInterface in _subSystemDevicesDataInterfaces)
        {
            subSystemDevicesDataInterface.WriteXml(writer);
        }

        writer.WriteEndElement();
    }

    #endregion

    #region Interface IDisposable

    /// <summary>
    /// Providers are disposed with null checks because the parameterless path may leave them unset.
    /// Disconnect then clears the flag, and each sub-interface is disposed in its own try/catch so
    /// that one failure is logged and the rest are still disposed.
    /// </summary>
    public void Dispose()
    {
        _analysisParametersProvider?.Dispose();
        _configurationProvider?.Dispose();
        _liveDataProvider?.Dispose();

        _eventsProvider?.Dispose();
        _statesProvider?.Dispose();
        _statusProvider?.Dispose();

        Disconnect();

        foreach (ISubSystemDevicesDataInterface subSystemDevicesDataInterface in _subSystemDevicesDataInterfaces)
        {
            try
            {
                subSystemDevicesDataInterface.Dispose();
            }
            catch (Exception exception)
            {
                _logger.Error(exception, GitId.JDKJOG);
            }
        }
    }

    #endregion

    /// <summary>
    /// Unlike ReadXml, the factory lookup result is used without a null check, so every FactoryKey
    /// must name a registered factory.
    /// </summary>
    private void LoadSubDataInterfaces(IEnumerable<IDeviceSubDataInterfaceIdentifier> subDataInterfacesIdentifiers)
    {
        foreach (IDeviceSubDataInterfaceIdentifier subDataInterfaceIdentifier in subDataInterfacesIdentifiers)
        {
            ISubSystemDevicesDataInterface subSystemDevicesDataInterface =
                DevicesSubDataInterfaceFactoryFactoryProvider
                    .GetFactoryByDevicesSubDataInterfaceSerializationName(subDataInterfaceIdentifier.FactoryKey).Create()
                    .CreateSubDataInterface(subDataInterfaceIdentifier.ConnectorsConfigurations);

            _subSystemDevicesDataInterfaces.Add(subSystemDevicesDataInterface);
        }
    }

    /// <summary>
    /// Each provider receives this instance and the shared list; the sub-interfaces are initialized
    /// only after all providers exist.
    /// </summary>
    private void Initialize()
    {
        _configurationProvider = new DevicesConfigurationProvider(this, _subSystemDevicesDataInterfaces,
            _incrementConfigurationRevision, _getProtectionConfigurationOnly);

        _analysisParametersProvider = new DevicesAnalysisParametersProvider(this);

        _statusProvider = new DevicesStatusProvider(this, _subSystemDevicesDataInterfaces);

        _statesProvider = new DevicesStatesProvider(this, _subSystemDevicesDataInterfaces);

        _eventsProvider = new DevicesEventsProvider(this, _subSystemDevicesDataInterfaces);

        _liveDataProvider = new DevicesLiveDataProvider(this, _subSystemDevicesDataInterfaces);

        _commandsProvider = new DevicesCommandsProvider(this, _subSystemDevicesDataInterfaces);

        foreach (ISubSystemDevicesDataInterface subSystemDevicesDataInterface in _subSystemDevicesDataInterfaces)
        {
            subSystemDevicesDataInterface.Initialize();

            // Each managed driver's connection changes are forwarded to
            // SubObjectConnectionStateChanged through the handler below.
            subSystemDevicesDataInterface.ManagedDataInterfaceDrivers.ForEach(
                d => d.ConnectionStateChanged += OnSubDataInterfaceConnectionStateChanged);
        }

        // Built last, from each sub-interface identifier in list order, so it covers exactly the
        // sub-interfaces initialized above.
        _id = new DevicesDataInterfaceIdentifier(_subSystemDevicesDataInterfaces
            .Select(i => i.SubDataInterfaceIdentifier));
    }

    /// <summary>
    /// Rewraps the driver and its new state with this instance as sender; the local
    /// _connectionState is left unchanged.
    /// </summary>
    private void OnSubDataInterfaceConnectionStateChanged(ISubDataInterface sender,
        EventArgs<ConnectedObjectConnectionState> args)
    {
        SubObjectConnectionStateChanged?.Invoke(this,
            new EventArgs<ISubDataInterface, ConnectedObjectConnectionState>(sender, args.Data));
    }

    #endregion
}
