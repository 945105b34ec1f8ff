/*
 * Drives one Modbus server instance through a fixed lifecycle and moves data from a LantariaServer
 * into Modbus memory. Callers run MakeConsistencyCheck, then Configure, then Start, and may then
 * alternate Stop and Start; each step checks _coreManagerState and throws
 * InvalidOperationException when called out of order. Configure groups the configured data
 * mappings by data entity identifier id. Each DataArrived event looks its items up in that
 * grouping, converts and encodes the value, and writes registers or discretes into
 * ModbusDataStorage. Start also publishes a gRPC ServiceHost whose services come from a Prism
 * container that holds this manager.
 */
using Grpc.Core.Interceptors;
using Prism.Ioc;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Windows.Prism;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.Communication.Host;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.CommunicationMonitoring;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Server.Services;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Server.Services.CommunicationMonitoring;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Server.Services.Configuration;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Server.Services.Main;
using ch.AlraBex.Lantaria.ModbusServer.Core.Properties;
using ch.AlraBex.Lantaria.Server.Communication.Common;
using ch.AlraBex.Lantaria.ModbusServer.Utils;
using ch.AlraBex.Lantaria.Threading;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace ch.AlraBex.Lantaria.ModbusServer.Core;
using Resources = ch.AlraBex.Lantaria.ModbusServer.Core.Properties.Resources;

public class CoreManager : ICoreManager, IDisposable
{
  #region Fields

  private static readonly Logger _logger = LoggerProvider.GetLogger("CoreManager");

  /// <summary>
  /// Prism container handed to the ServiceHost in PublishGrpcServer; it builds the hosted services
  /// and can resolve this manager as ICoreManager.
  /// </summary>
  private readonly IContainerExtension _containerExtension;
  /// <summary>
  /// Maps a data entity identifier id to every mapping that targets it; it is filled in Configure
  /// and read by OnDataArrived and SetDefaultUnitAndRectifier. A list is kept because several
  /// mappings may share one id, and each of them is written whenever that entity's data arrives.
  /// </summary>
  private readonly Dictionary<Guid, List<DataMapping>> _dataMappingByDataEntityIdentifierIdDictionary = new Dictionary<Guid, List<DataMapping>>();
  /// <summary>
  /// Service contract and implementation pairs passed to the ServiceHost; each pair matches a
  /// singleton registered in the constructor.
  /// </summary>
  private readonly List<ServiceImplementation> _servicesToHost = new List<ServiceImplementation>
  {
    new ServiceImplementation(typeof(IModbusServerMainService), typeof(ModbusServerMainService)),
    new ServiceImplementation(typeof(IConfigurationService), typeof(ConfigurationService)),
    new ServiceImplementation(typeof(ICommunicationMonitoringService), typeof(CommunicationMonitoringService)),
  };

  /// <summary>
  /// Null until PublishGrpcServer runs and set back to null by UnpublishGrpcServer, so Stop and
  /// Dispose can both unpublish and the second call does nothing.
  /// </summary>
  private ServiceHost? _serviceHost;
  private readonly ModbusServerSystemConfiguration _modbusServerServerSystemConfiguration;
  private readonly CommunicationMonitoringManager _communicationMonitoringManager;
  private readonly ConfigurationManager _configurationManager;
  /// <summary>
  /// Lifecycle state: Initialized, then ConfigurationCheck, then Configured, then Started and
  /// Stopped in turn; every public step checks it before acting.
  /// </summary>
  private ProcessingState _coreManagerState;
  /// <summary>
  /// These three are assigned only in Configure, so they hold null before it despite the null!
  /// initializer; Dispose therefore tests them before use.
  /// </summary>
  private LantariaServer _dataReceiver = null!;
  private ModbusInterfacesManager _interfacesManager = null!;
  private ModbusDataStorage _dataStorage = null!;

  private readonly ModbusServer _modbusServerConfiguration = null!;
  /// <summary>
  /// Result of the running consistency check; it starts true and is cleared by any activation or
  /// saving error.
  /// </summary>
  private bool _consistencyCheckOk;
  /// <summary>
  /// Callback stored by MakeConsistencyCheck and invoked with the check result once validation
  /// ends.
  /// </summary>
  private Action<bool> _endOfConsistencyCheck = null!;

  #endregion // Fields

  #region Construction and destruction

  /// <summary>
  /// Builds the managers and fills the container only; nothing is read from the data mappings and
  /// no port is opened until Configure and Start. Registering this instance as ICoreManager makes
  /// this manager resolvable by anything the container builds, such as the three service singletons
  /// below.
  /// </summary>
  public CoreManager(ModbusServer serverModbusServerConfiguration,ModbusServerSystemConfiguration modbusServerServerSystemConfiguration)
  {
    _modbusServerConfiguration = serverModbusServerConfiguration;
    _modbusServerServerSystemConfiguration = modbusServerServerSystemConfiguration;

    _coreManagerState = ProcessingState.Initialized;
    _communicationMonitoringManager = new CommunicationMonitoringManager();
    _communicationMonitoringManager.MonitoringStateChange += OnMonitoringStateChange;
    _configurationManager = new ConfigurationManager(_modbusServerConfiguration);
    InstanceName = modbusServerServerSystemConfiguration.ModbusServerInstanceName;

    _containerExtension = PrismContainer.CreateContainer();
    _containerExtension.RegisterInstance(typeof(ICoreManager), this);
    _containerExtension.RegisterSingleton<IModbusServerMainService, ModbusServerMainService>();
    _containerExtension.RegisterSingleton<IConfigurationService, ConfigurationService>();
    _containerExtension.RegisterSingleton<ICommunicationMonitoringService, CommunicationMonitoringService>();
  }

  #endregion // Construction and destruction

  #region ICoreManager Members

  /// <summary>
  ///   Gets the instance name of the server.
  /// </summary>
  public String InstanceName { get; }

  /// <summary>
  ///   Gets the version of the server.
  /// </summary>
  public Version Version => LantariaEnvironment.Instance.SoftwareVersion;

  /// <summary>
  ///   Gets a specific module manager.
  /// </summary>
  /// <typeparam name="T">kind of manager (can be only <see cref="ICommunicationMonitoringManager" />, <see cref="IConfigurationManager" />.</typeparam>
  /// <returns>instance of the manager.</returns>
  public T GetManager<T>()
  {
    // Only two manager types are served, and the cast through object is needed because T is
    // unconstrained: GetManager<IConfigurationManager>() returns _configurationManager, while any
    // other T throws NotSupportedException.
    if (typeof(T) == typeof(ICommunicationMonitoringManager))
    {
      return (T)(object)_communicationMonitoringManager;
    }
    if (typeof(T) == typeof(IConfigurationManager))
    {
      return (T)(object)_configurationManager;
    }
    throw new NotSupportedException();
  }

  /// <summary>
  /// Raised only through EmitMessage, which logs and swallows exceptions thrown by subscribers.
  /// </summary>
  public event EventHandler<CoreManager, MessageEventArgs> CoreManagerMessage = null!;


  public void MakeConsistencyCheck(Action<Boolean> callback)
  {
    // Allowed only from the Initialized state; once a check has completed, the state has moved on
    // and a second call throws.
    if (_coreManagerState != ProcessingState.Initialized)
    {
      throw new InvalidOperationException(Resources.ExMsg_ConsistencyCheckCanOnlyBeDoneAtInitialization);
    }
    
    _endOfConsistencyCheck = callback;
    _consistencyCheckOk = true;

    // Validation runs in the delegate given to MonitoredTask.ExecuteTask under the task name
    // shown; the caller learns the outcome only through the callback, not through a return value.
    MonitoredTask.ExecuteTask(delegate
    {
      ValidationResultCollection validationResults = _modbusServerConfiguration.Validate();
      // Messages are emitted only when some result blocks activation; then every ActivationError
      // and SavingError is reported and fails the check, while results of other levels are not
      // reported.
      if (validationResults.ContainsBlockingErrorForActivation())
      {
        foreach (ValidationResult validationResult in validationResults)
        {
          if (validationResult.Level == ValidationResultLevel.ActivationError || validationResult.Level == ValidationResultLevel.SavingError)
          {
            EmitMessage(new MessageEventArgs(String.Format(Resources.LantariaServer_Message_ValidationError,
                                                           validationResult.ValidationSource.Node.Name,
                                                           validationResult.ValidationSource.FullPropertyName,
                                                           validationResult.Message),
                                             DateTime.Now,
                                             MessageType.Error));
            _consistencyCheckOk = false;
          }
        }
      }

      // The state advances to ConfigurationCheck even when the check failed, and the caller
      // decides from the boolean whether to continue; with a null callback the state stays
      // Initialized.
      if (_endOfConsistencyCheck != null)
      {
        _coreManagerState = ProcessingState.ConfigurationCheck;
        _endOfConsistencyCheck(_consistencyCheckOk);
      }
    }, "ModbusManagerConsistencyCheck");
  }

  public void Configure()
  {
    if (_coreManagerState != ProcessingState.ConfigurationCheck)
    {
      throw new InvalidOperationException("This operation can only be done after consistency check");
    }

    // Handlers are attached here, but the receiver is only started in Start, after the storage and
    // interfaces below exist.
    _dataReceiver = new LantariaServer(_modbusServerConfiguration);
    _dataReceiver.DataArrived += OnDataArrived;
    _dataReceiver.LogMessage += OnDataReceiverLogMessage;
    _dataReceiver.ConfigurationChanged += OnConfigurationChanged;
    _dataReceiver.LantariaServerConnected += OnLantariaServerConnected;

    _dataStorage = new ModbusDataStorage();
    // The interfaces manager answers Modbus requests from the same storage that TryWriteValue
    // writes into.
    _interfacesManager = new ModbusInterfacesManager(_modbusServerConfiguration.Interfaces, _dataStorage);

    // Mappings without an entity id are skipped; the rest are appended per id in configuration
    // order, so a second mapping with an id already present joins the existing list instead of
    // replacing it.
    foreach (DataMapping dataMappingConfiguration in _modbusServerConfiguration.DataMappings.Where(dm => dm.DataEntityIdentifierId != null))
    {
      if (dataMappingConfiguration.DataEntityIdentifierId != null)
      {
        if (!_dataMappingByDataEntityIdentifierIdDictionary.ContainsKey(dataMappingConfiguration.DataEntityIdentifierId.Value))
        {
          _dataMappingByDataEntityIdentifierIdDictionary.Add(dataMappingConfiguration.DataEntityIdentifierId.Value, new List<DataMapping>());
        }
        _dataMappingByDataEntityIdentifierIdDictionary[dataMappingConfiguration.DataEntityIdentifierId.Value].Add(dataMappingConfiguration);
      }
    }

    _coreManagerState = ProcessingState.Configured;
  }

  public void Start()
  {
    // Start is accepted after Configure or after Stop, so a stopped manager restarts with the same
    // interfaces, storage and mapping dictionary.
    if (_coreManagerState != ProcessingState.Configured && _coreManagerState != ProcessingState.Stopped)
    {
      throw new InvalidOperationException("This operation can only be done after start or configure operation");
    }

    // Publishing first means a failed port bind throws IOException before any Modbus interface or
    // the receiver starts, and the state stays unchanged.
    PublishGrpcServer();

    // Handlers are attached before each interface starts. A failing interface is logged and
    // reported, but the loop goes on with the others and the state still becomes Started.
    foreach (IModbusInterface modbusInterface in _interfacesManager.ModbusInterfaces)
    {
      try
      {
        modbusInterface.DataRequestReceived += OnDataRequestReceived;
        modbusInterface.ConnectionRequestReceived += OnConnectionRequestReceived;
        modbusInterface.DisconnectionReceived += OnDisconnectionReceived;
        modbusInterface.Start();
        _logger.Information(modbusInterface.Description + " started");
        EmitMessage(new MessageEventArgs(String.Format(Resources.Interfaces_Message_InterfaceStartedSuccessfully, modbusInterface.Description), DateTime.Now, MessageType.Information));
      }
      catch (Exception exception)
      {
        _logger.Error("Start interface failed : " + modbusInterface.Description);
        EmitMessage(new MessageEventArgs(String.Format(Resources.Interfaces_Message_InterfaceStartFailed, modbusInterface.Description), DateTime.Now, MessageType.Error));
        _logger.Error(exception);
      }
    }
    // The receiver starts last, after the interfaces have been started.
    _dataReceiver.Start();
    _coreManagerState = ProcessingState.Started;
  }

  public void Stop()
  {
    if (_coreManagerState != ProcessingState.Started)
    {
      throw new InvalidOperationException("This operation can only be done after start");
    }

    // The receiver stops first so no more data is written while interfaces go down; handlers are
    // removed so that the next Start, which attaches them again, does not attach them twice.
    _dataReceiver.Stop();
    foreach (IModbusInterface modbusInterface in _interfacesManager.ModbusInterfaces)
    {
      try
      {
        modbusInterface.DataRequestReceived -= OnDataRequestReceived;
        modbusInterface.ConnectionRequestReceived -= OnConnectionRequestReceived;
        modbusInterface.DisconnectionReceived -= OnDisconnectionReceived;
        modbusInterface.Stop();
      }
      catch (Exception exception)
      {
        _logger.Error(exception);
      }
    }

    UnpublishGrpcServer();
    _coreManagerState = ProcessingState.Stopped;
  }

  #endregion // ICoreManager Members

  #region IDisposable Members

  /// <summary>
  ///   Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
  /// </summary>
  public void Dispose()
  {
    // Dispose does not check the state, so it works at any stage; the null checks cover a manager
    // whose Configure never ran.
    _communicationMonitoringManager.MonitoringStateChange -= OnMonitoringStateChange;
    UnpublishGrpcServer();
    if (_dataReceiver != null)
    {
      _dataReceiver.DataArrived -= OnDataArrived;
      _dataReceiver.Dispose();
    }

    _interfacesManager?.Dispose();
  }

  #endregion // IDisposable Members

  #region Private Methods

  /// <summary>
  /// Creates and publishes the GRPC server. 
  /// Warning: this implements the service Lantaria.Server.DataInterfaces.Service.IMainService, not Lantaria.Client.DataInterfaces.Services.IMainService.
  /// </summary>
  /// <exception cref="System.IO.IOException"></exception>
  private void PublishGrpcServer()
  {
    // The PEM certificate and private key are read inside the using block, so the X509Certificate2
    // can be disposed as soon as the ServiceHost is built.
    using (System.Security.Cryptography.X509Certificates.X509Certificate2 certificateContext = HostCertificateHelper.GetCertificate("Lantaria.Modbus.Server"))
    {
      _serviceHost = new ServiceHost(GrpcConstants.DEFAULT_USED_NETWORK_CARD_IP_ADDRESS, (ushort)_modbusServerServerSystemConfiguration.Port,0, certificateContext.GetPemCertificate(), certificateContext.GetPemPrivateKey(), _containerExtension, _servicesToHost);
    }
    ushort tcpPort;
    // A failed bind leaves the IOException to propagate out of Start; _serviceHost stays assigned
    // and is released by the next UnpublishGrpcServer call.
    if (!_serviceHost.TryStartListening(out tcpPort))
    {
      throw new IOException($"Binding LANTARIAServer to ip address 0.0.0.0:{_modbusServerServerSystemConfiguration.Port} fails.\r\nMaybe another instance of the program is already running ?");
    }
  }

  private void UnpublishGrpcServer()
  {
    _serviceHost?.Dispose();
    _serviceHost = null;
  }

  private void OnLantariaServerConnected(LantariaServer sender, EventArgs<LantariaConfiguration> args)
  {
    // On a first connection, missing mapping defaults are filled from the received configuration
    // before the configuration manager passes it on.
    SetDefaultUnitAndRectifier(args);

    _configurationManager.EmitConfigurationChange(args.Data);
  }

  private void OnConfigurationChanged(LantariaServer dataReceiver, EventArgs<LantariaConfiguration> args)
  {
    // Unlike a first connection, a configuration change also empties all four memory spaces, so
    // clients read no values computed under the previous configuration until new data arrives.
    EmitMessage(new MessageEventArgs(Resources.LantariaServer_Message_ConfigurationVersionCouldCauseProblems, DateTime.UtcNow, MessageType.Warning));

    //ovo je zbog toga sto se ponasa kao neki remote memory device
    lock (_dataStorage.DataStore.SyncRoot)
    {
      // Clearing inside the lock on SyncRoot keeps the four clears together for any other code
      // that locks the same root.
      _dataStorage.DataStore.CoilDiscretes.Clear();
      _dataStorage.DataStore.HoldingRegisters.Clear();
      _dataStorage.DataStore.InputRegisters.Clear();
      _dataStorage.DataStore.InputDiscretes.Clear();
    }

    SetDefaultUnitAndRectifier(args);

    _configurationManager.EmitConfigurationChange(args.Data);
  }

  //za svaki mapping se iterira po svim strukturisanim i obicnim entitet id i setuje defaultne jedinice i mernike
  private void SetDefaultUnitAndRectifier(EventArgs<LantariaConfiguration> args)
  {
    // Only mapped ids present in the received configuration are processed; mappings whose entity
    // is absent keep their current unit and rectifier.
    Dictionary<Guid, IDataEntity> dictionary = args.Data.GetEntities<IDataEntity>();

    foreach (KeyValuePair<Guid, List<DataMapping>> kvp in _dataMappingByDataEntityIdentifierIdDictionary)
    {
      if (dictionary.ContainsKey(kvp.Key))
      {
        IDataEntity configuration = dictionary[kvp.Key];
        //for each data mapping definition that use the id
        foreach (DataMapping dataMappingConfiguration in kvp.Value)
        {
          SetDefaultUnitAndRectifier(dataMappingConfiguration, configuration);
        }
      }
    }
  }

  private void OnMonitoringStateChange(ICommunicationMonitoringManager sender, EventArgs<Boolean> args)
  {
    _logger.Debug("Communication monitoring is {0}", args.Data ? "enabled" : "disabled");

    // The same flag is copied to every interface, so monitoring is switched for all interfaces
    // together.
    foreach (IModbusInterface modbusInterface in _interfacesManager.ModbusInterfaces)
    {
      _logger.Debug("Communication monitoring is {0} for interface {1}", args.Data ? "enabled" : "disabled", modbusInterface.Description);
      modbusInterface.CommunicationMonitoringEnabled = args.Data;
    }
  }

  private void OnDataRequestReceived(IModbusInterface modbusInterface, EventArgs<CommunicationMonitoringEvent> args)
  {
    _logger.Debug("Communication parameters received : {0}", args.ToString());
    // The interface's monitoring event is forwarded unchanged to the communication monitoring
    // manager.
    _communicationMonitoringManager.EmitMonitoringEventReceived(args);
  }

  private void OnConnectionRequestReceived(IModbusInterface modbusInterface, EventArgs<String> args)
  {
    EmitMessage(new MessageEventArgs(String.Format(Resources.LantariaServer_Message_ClientConnected, modbusInterface.Description), DateTime.Now, MessageType.Information));
    _logger.Information("Client connected on {0}", modbusInterface.Description);
  }

  private void OnDisconnectionReceived(IModbusInterface modbusInterface, EventArgs<String> args)
  {
    EmitMessage(new MessageEventArgs(String.Format(Resources.LantariaServer_Message_ClientDisconnected, modbusInterface.Description), DateTime.Now, MessageType.Information));
    _logger.Information("Client disconnected on {0}", modbusInterface.Description);
  }

  private void OnDataArrived(LantariaServer sender, DataEventArgs args)
  {
    try
    {
      //za svaki primljeni item provvera da li ima mapiranje i nastavlja sa konverzijom i upisom u storage
      foreach (var item in args.Items)
      {
        // Items whose entity id has no mapping are ignored; for an id with two mappings, the value
        // is converted and written twice, once per mapping.
        if (_dataMappingByDataEntityIdentifierIdDictionary.ContainsKey(item.EntityIdentifier.Id))
        {
          foreach (DataMapping dataMapping in _dataMappingByDataEntityIdentifierIdDictionary[item.EntityIdentifier.Id])
          {
            TryWriteValue(item, dataMapping);
          }
        }
      }
    }
    catch (Exception exception)
    {
      // TryWriteValue catches its own errors, so this catch handles failures outside it, such as
      // reading item.EntityIdentifier, and keeps them out of the receiver's event.
      _logger.Error(exception);
    }
  }

  /// <summary>
  /// Fills only missing values, so a unit or rectifier set in the mapping wins, and a value filled
  /// here stays in place on later configuration changes. Only static data entities are accepted;
  /// any other entity type throws NotSupportedException to the calling event handler.
  /// </summary>
  private static void SetDefaultUnitAndRectifier(DataMapping dataMappingConfiguration, IDataEntity configuration)
  {
    IScalarComponent scalarComponentConfiguration;
    if (configuration is IStaticDataEntity)
    {
      IStaticDataEntity staticDataEntityConfiguration = (IStaticDataEntity)configuration;
      scalarComponentConfiguration = staticDataEntityConfiguration.ScalarComponents.First(sc => sc.Id == dataMappingConfiguration.ScalarComponentId);
      if (scalarComponentConfiguration == null)
      {
        throw new NotSupportedException("Problem in xml design file in scalarComponentConfigurations item");
      }
    }
    else
    {
      throw new NotSupportedException("Probably use of LantariaDataEntity, static entity type expected");
    }

    if (dataMappingConfiguration.Unit == null)
    {
      // A unit preference from the mapping's Configuration is chosen when its physical quantity
      // has the same SystemName as the scalar component's. Otherwise the quantity's default unit
      // is used. For example, with a single preference for temperature, a temperature component
      // gets the preferred unit and a pressure component gets the pressure default.
      UnitPreference? preference = dataMappingConfiguration.Configuration.DefaultUnits.FirstOrDefault(u => u.PhysicalQuantity.SystemName == scalarComponentConfiguration.PhysicalQuantity.SystemName);
      if (preference != null)
      {
        dataMappingConfiguration.Unit = preference.Unit;
      }
      else
      {
        dataMappingConfiguration.Unit = scalarComponentConfiguration.PhysicalQuantity.DefaultUnit;
      }
    }

    if (dataMappingConfiguration.Rectifier == null)
    {
      // With no rectifier in the mapping, the scalar component's preferred rectifier is used.
      dataMappingConfiguration.Rectifier = scalarComponentConfiguration.PreferredRectifier;
    }
  }

  private void OnDataReceiverLogMessage(LantariaServer sender, MessageEventArgs args)
  {
    EmitMessage(args);
  }

  private void EmitMessage(MessageEventArgs args)
  {
    // A handler that throws is logged and swallowed, so reporting cannot abort Start's interface
    // loop or the consistency check.
    if (CoreManagerMessage != null)
    {
      try
      {
        CoreManagerMessage(this, args);
      }
      catch (Exception e)
      {
       _logger.Error(e);
      }
    }
  }

  /// <summary>
  /// Converts and writes dynamic data into the Modbus server storage. 
  /// </summary>
  /// <param name="item">Value to read.</param>
  /// <param name="dataMappingConfiguration">Information on Modbus memory and how to encode it.</param>
  private void TryWriteValue(ILantariaDataItem item, DataMapping dataMappingConfiguration)
  {
    // Without a resolved scalar component, nothing is written and only an error is logged.
    if (dataMappingConfiguration.ScalarComponent == null)
    {
      _logger.Error($"One of attribute {nameof(DataMapping.ScalarComponent)} or {nameof(DataMapping.ScalarComponentId)} must be set");
      return;
    }
    _logger.Debug("Data storage : {0}", _dataStorage);
    try
    {
      Rectifier rectifier;
      //value as they come from server
      float rawValue = GetValueToExport(item, dataMappingConfiguration, out rectifier);
      // The raw value is converted with the mapping's rectifier, the rectifier the data was
      // measured with and the mapping's unit before it is encoded for Modbus.
      float value = ModbusHelper.ConvertValue(rawValue, dataMappingConfiguration.Rectifier, rectifier, dataMappingConfiguration.Unit);

      #region LOGGING

      // The guard avoids building the interpolated string when debug logging is off.
      if (_logger.DebugEnabled)
      {
        _logger.Debug($"In {item.TimeStamp}, {item.DataType}, {dataMappingConfiguration.ScalarComponent.Name}, before conversion : {rawValue}, after conversion : {value}");
      }

      #endregion

      //Encode float-value according to the parameters of the Modbus mapping (dataMappingConfiguration)
      ushort[] longRegisters = GetEncodedValues(dataMappingConfiguration, value);
      _logger.Debug("Encoded values {0}", longRegisters);
      // For the two discrete spaces, the encoded registers are first turned into a pseudo-bool
      // array; the loop below then writes each nonzero element as true.
      if (dataMappingConfiguration.MemorySpace == ModbusMemorySpace.CoilDiscretes || dataMappingConfiguration.MemorySpace == ModbusMemorySpace.InputDiscretes)
      {
        longRegisters = ModbusHelper.ConvertToPseudoBoolArray(longRegisters);
      }
      _logger.Debug("Encoded values {0}", longRegisters);
      // Element i goes to DestinationAddress + i, so if encoding yields two registers for address
      // 100, they land at 100 and 101. In an unchecked context the UInt16 cast truncates the sum,
      // e.g. 65535 + 1 becomes 0.
      for (ushort i = 0; i < longRegisters.Length; i++)
      {
        switch (dataMappingConfiguration.MemorySpace)
        {
          case ModbusMemorySpace.CoilDiscretes:
            _dataStorage.WriteCoilDiscretes((UInt16)(i + dataMappingConfiguration.DestinationAddress), longRegisters[i] != 0);
            break;
          case ModbusMemorySpace.HoldingRegisters:
            _dataStorage.WriteHoldingRegisters((UInt16)(i + dataMappingConfiguration.DestinationAddress), longRegisters[i]);
            break;
          case ModbusMemorySpace.InputDiscretes:
            _dataStorage.WriteInputDiscretes((UInt16)(i + dataMappingConfiguration.DestinationAddress), longRegisters[i] != 0);
            break;
          case ModbusMemorySpace.InputRegisters:
            _dataStorage.WriteInputRegisters((UInt16)(i + dataMappingConfiguration.DestinationAddress), longRegisters[i]);
            break;
        }
      }
    }
    catch (Exception exception)
    {
      // Any failure in conversion or encoding, including an unsupported data type, is logged with
      // the item name, memory space and address, and only this mapping is skipped.
      _logger.Error(exception, "Error get value from item {0} mapping to {1} address {2}", item.Configuration.Name, dataMappingConfiguration.MemorySpace, dataMappingConfiguration.DestinationAddress);
    }
  }

  /// <summary>
  /// Range scaling is enabled only when MinEngValue and MaxEngValue are both set and the target
  /// type is an integer type. MinEngValue and MaxEngValue then feed the fieldbusValueRange
  /// arguments, and MinFieldbusValue and MaxFieldbusValue feed the measuredRange arguments, with a
  /// missing fieldbus bound taken as 0. Otherwise all four bounds stay 0 and the flag is false.
  /// </summary>
  private static ushort[] GetEncodedValues(DataMapping dataMappingConfiguration, float value)
  {
    float fieldbusValueRangeMin = 0f;
    float fieldbusValueRangeMax = 0f;
    double measuredRangeMax = 0;
    double measuredRangeMin = 0;
    bool legitimateRangeScaling = false;

    if (dataMappingConfiguration.MinEngValue != null)
    {
      if (dataMappingConfiguration.MaxEngValue != null && dataMappingConfiguration.DataType.IsIntegerType())
      {
        legitimateRangeScaling = true;
        fieldbusValueRangeMin = (float)dataMappingConfiguration.MinEngValue.Value;
        fieldbusValueRangeMax = (float)dataMappingConfiguration.MaxEngValue.Value;
        measuredRangeMax = dataMappingConfiguration.MaxFieldbusValue != null ? (float)(float)dataMappingConfiguration.MaxFieldbusValue : 0f;
        measuredRangeMin = dataMappingConfiguration.MinFieldbusValue != null ? (float)(float)dataMappingConfiguration.MinFieldbusValue : 0f;
      }
    }

    // The configured byte order is reduced to two flags, a byte swap within each register and a
    // swap of register pairs, and both flags go to every encoder below.
    ModbusSwapping correspondingSwapping = dataMappingConfiguration.ByteOrder.GetCorrespondingSwapping();
    bool enableByteSwap = false;
    bool enableRegisterSwap = false;
    correspondingSwapping.GetByteSwapAndPairsSwap(out enableByteSwap, out enableRegisterSwap);

    // Each data type has its own ModbusHelper converter taking the same scaling arguments; an
    // unlisted type throws NotSupportedException, which TryWriteValue logs.
    switch (dataMappingConfiguration.DataType)
    {

      case DigitalDataType.Single:
        return BinaryConverter.EncodeToUshort(ModbusHelper.ConvertToSingle(value, legitimateRangeScaling, fieldbusValueRangeMin, fieldbusValueRangeMax, measuredRangeMin, measuredRangeMax), enableByteSwap, enableRegisterSwap);
      case DigitalDataType.Byte:
        return BinaryConverter.EncodeToUshort(ModbusHelper.ConvertToByte(value, legitimateRangeScaling, fieldbusValueRangeMin, fieldbusValueRangeMax, measuredRangeMin, measuredRangeMax), enableByteSwap, enableRegisterSwap);
      case DigitalDataType.SByte:
        return BinaryConverter.EncodeToUshort(ModbusHelper.ConvertToSByte(value, legitimateRangeScaling, fieldbusValueRangeMin, fieldbusValueRangeMax, measuredRangeMin, measuredRangeMax), enableByteSwap, enableRegisterSwap);
      case DigitalDataType.Int16:
        return BinaryConverter.EncodeToUshort(ModbusHelper.ConvertToInt16(value, legitimateRangeScaling, fieldbusValueRangeMin, fieldbusValueRangeMax, measuredRangeMin, measuredRangeMax), enableByteSwap, enableRegisterSwap);
      case DigitalDataType.UInt16:
        return BinaryConverter.EncodeToUshort(ModbusHelper.ConvertToUInt16(value, legitimateRangeScaling, fieldbusValueRangeMin, fieldbusValueRangeMax, measuredRangeMin, measuredRangeMax), enableByteSwap, enableRegisterSwap);
      case DigitalDataType.Int32:
        return BinaryConverter.EncodeToUshort(ModbusHelper.ConvertToInt32(value, legitimateRangeScaling, fieldbusValueRangeMin, fieldbusValueRangeMax, measuredRangeMin, measuredRangeMax), enableByteSwap, enableRegisterSwap);
      case DigitalDataType.UInt32:
        return BinaryConverter.EncodeToUshort(ModbusHelper.ConvertToUInt32(value, legitimateRangeScaling, fieldbusValueRangeMin, fieldbusValueRangeMax, measuredRangeMin, measuredRangeMax), enableByteSwap, enableRegisterSwap);
      case DigitalDataType.Int64:
        return BinaryConverter.EncodeToUshort(ModbusHelper.ConvertToInt64(value, legitimateRangeScaling, fieldbusValueRangeMin, fieldbusValueRangeMax, measuredRangeMin, measuredRangeMax), enableByteSwap, enableRegisterSwap);
      case DigitalDataType.UInt64:
        return BinaryConverter.EncodeToUshort(ModbusHelper.ConvertToUInt64(value, legitimateRangeScaling, fieldbusValueRangeMin, fieldbusValueRangeMax, measuredRangeMin, measuredRangeMax), enableByteSwap, enableRegisterSwap);
      case DigitalDataType.Double:
        return BinaryConverter.EncodeToUshort(ModbusHelper.ConvertToDouble(value, legitimateRangeScaling, fieldbusValueRangeMin, fieldbusValueRangeMax, measuredRangeMin, measuredRangeMax), enableByteSwap, enableRegisterSwap);
      default:
        throw new NotSupportedException();
    }
  }

  /// <summary>
  /// Gets a float value from an item received. GET: radi samo za static data sto je ok...
  /// This helperfunction is used when converting values from the received value item to the 
  /// </summary>
  private static float GetValueToExport(ILantariaDataItem item, DataMapping dataMapping, out Rectifier measuredDataRectifier)
  {
    // A value is returned only for a static data entity whose scalar components include the
    // mapping's ScalarComponentId; both other cases throw NotSupportedException. The out rectifier
    // is that component's MeasuredDataRectifier, which TryWriteValue passes to
    // ModbusHelper.ConvertValue together with the mapping's own rectifier.
    if (item.Configuration is IStaticDataEntity)
    {
      IStaticDataEntity staticDataEntityConfiguration = (IStaticDataEntity)item.Configuration;
      IScalarComponent? scalarComponentConfiguration = staticDataEntityConfiguration.ScalarComponents.FirstOrDefault(sc => sc.Id == dataMapping.ScalarComponentId);
      if (scalarComponentConfiguration != null)
      {
        measuredDataRectifier = scalarComponentConfiguration.MeasuredDataRectifier;
        return scalarComponentConfiguration.GetValue(item as ILantariaStaticDataItem);
      }
      throw new NotSupportedException("Item type not expected");
    }
    else
    {
      throw new NotSupportedException("Send wrong Data item type, static data type expected");
    }
  }

  #endregion // Private Methods
}
