/*
 * Turns raw status packets from an Mpc4g2 device into state values and status items for the
 * entities that the device, its relays, input channels and logical functions expose. The
 * constructor pairs each entity with its data-provider controller, numbers the input channels and
 * logical functions, and caches the entities it reads most. Initialize must run with the packet
 * description before any read; it resolves each named data element to its section and byte offset.
 * ReadStates and ReadStatus first check the configuration ids carried in the packet. If they
 * match, the fields are decoded into codes or single bits, mapped to state values, and returned
 * only for entities whose controller is in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;
using ch.AlraBex.Lantaria.Mpc4g2.Status;
using ch.AlraBex.Lantaria.States;
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;
using ch.AlraBex.Lantaria.Vm600.States;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    /// <summary>
    /// Combines packet-description validation from the base class with the status-parsing contract.
    /// Each instance works on the one device given to its constructor and keeps the expected
    /// configuration ids for it.
    /// </summary>
    internal class Mpc4g2DeviceStatusDataParser : PacketDescriptionValidator, IXnpStatusDataParser
    {
        /// <summary>
        /// The same text is used as the logger name below.
        /// </summary>
        public override string Name => "RxrByeByeRip";

        /// <summary>
        /// Data element names looked up in the packet description during Initialize. A name the
        /// description lacks is logged as a warning there, and any field that depends on it is
        /// skipped when packets are read.
        /// </summary>
        private const string OPERATION_MODE = "OperMode";
        private const string ERROR_CLASS = "ErrorClass";
        private const string XNP_CONNECTIONS = "XnpConnections";
        private const string XNP_MAX_CONNECTIONS = "XnpMaxConnections";
        private const string IVP_APP_DIAG = "IvpAppDiag";
        private const string SVPA_APP_DIAG = "SvpaAppDiag";
        private const string SVPB_APP_DIAG = "SvpbAppDiag";
        private const string LED_STATUS = "LEDStatus";
        private const string ETHERNET_LINK_STATUS = "EtherLink";
        private const string DSI_STATUS = "DsiStatus";
        private const string BUTTON_STATUS = "ButtonStatus";
        /// <summary>
        /// ConfigId and CmConfigId are read by CheckConfigId before any field is decoded, so a
        /// packet description without them makes every read throw.
        /// </summary>
        private const string CONFIG_ID = "ConfigId";
        private const string CM_CONFIG_ID = "CmConfigId";
        private const string SENSOR_POWER_SUPPLY_STATUS = "SPS";
        private const string SENSOR_OK_STATUS = "SensorOk";
        /// <summary>
        /// One sensor-OK region element per input channel; _sensorOkRegionStatusByChannelIndex
        /// picks the name from the channel number.
        /// </summary>
        private const string SENSOR_OK_REGION_DYN_0 = "SensorOkRegionDyn0";
        private const string SENSOR_OK_REGION_DYN_1 = "SensorOkRegionDyn1";
        private const string SENSOR_OK_REGION_DYN_2 = "SensorOkRegionDyn2";
        private const string SENSOR_OK_REGION_DYN_3 = "SensorOkRegionDyn3";
        private const string SENSOR_OK_REGION_AUX_0 = "SensorOkRegionAux0";
        private const string SENSOR_OK_REGION_AUX_1 = "SensorOkRegionAux1";
        private const string FIRST_LEVEL_LOGICAL_FUNCTION_STATUS = "FirstLevelLogicFun";
        private const string SECOND_LEVEL_LOGICAL_FUNCTION_STATUS = "SecondLevelLogicFun";
        private const string RELAY_STATUS = "RelayStatus";
        private const string RELAY_INPUT = "RelayInput";
        private const string VME_SLOT_ID = "VmeSlotId";
        private const string LICENSING_STATUS_ID = "CmLicStatus";
        private const string PROTECTION_CONFIGURATION_STATUS = "ConfigStatus";
        private const string CONFIGURATION_SIGNATURE_CRC = "ConfigurationSignatureCrc";
        private const string CONFIGURATION_SIGNATURE_VALIDITY = "ConfigurationSignatureValidity";
        private const string CONFIGURATION_SIGNATURE_TIME = "ConfigurationSignatureTime";
        /// <summary>
        /// The operator name is registered both as a value element and as an array element, and the
        /// array mapping is what TryGetStringValue uses to read the text.
        /// </summary>
        private const string CONFIGURATION_SIGNATURE_OPERATOR_NAME = "ConfigurationSignatureOperatorName";
        private const string CONFIGURATION_SIGNATURE_OPERATOR_PC_ID = "ConfigurationSignatureOperatorPcId";
        /// <summary>
        /// Shared by all instances; used for missing controllers, unmapped elements and unreadable
        /// region values.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("RxrByeByeRip");

        /// <summary>
        /// Raw operating-mode codes 0 to 4. Any other code yields no operating-mode state for that
        /// packet rather than an error.
        /// </summary>
        private readonly Dictionary<uint, LantariaStateValue> _operatingModeValues = new Dictionary<uint, LantariaStateValue>
        {
            {0, Mpc4g2StatesDefinitionProvider.OperatingMode.PowerUp},
            {1, Mpc4g2StatesDefinitionProvider.OperatingMode.SafeOperational},
            {2, Mpc4g2StatesDefinitionProvider.OperatingMode.FailSafe},
            {3, Mpc4g2StatesDefinitionProvider.OperatingMode.Maintenance},
            {4, Mpc4g2StatesDefinitionProvider.OperatingMode.Recovery},
        };

        /// <summary>
        /// Raw error-class codes 0 to 3. An unmapped code simply leaves the error-class state out
        /// of the result.
        /// </summary>
        private readonly Dictionary<uint, LantariaStateValue> _errorClassValues = new Dictionary<uint, LantariaStateValue>
        {
            {0, Mpc4g2StatesDefinitionProvider.ErrorClass.Fatal},
            {1, Mpc4g2StatesDefinitionProvider.ErrorClass.Error},
            {2, Mpc4g2StatesDefinitionProvider.ErrorClass.NoError},
            {3, Mpc4g2StatesDefinitionProvider.ErrorClass.Unknown},
        };

        /// <summary>
        /// Inverts the helper's state-to-number mapping so a raw diagnostic word can be looked up
        /// directly. ToDictionary throws during construction if two states share a number. Lookup
        /// uses the exact raw value, so a word whose pattern is not listed produces no diagnostic
        /// state.
        /// </summary>
        private readonly Dictionary<uint, ILantariaStateValue> _diagnosticBitValues = Enumerable.ToDictionary(ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter.DeviceStatusHelper.DiagnosticBitMapping, d => d.Value, d => d.Key);

        /// <summary>
        /// Connection counts 1 to 7. A reported count of 0 or above 7 is not in the map and
        /// produces no connection-count state.
        /// </summary>
        private readonly Dictionary<uint, LantariaStateValue> _nbrConnectionsValues = new Dictionary<uint, LantariaStateValue>
        {
            {0x01, Mpc4g2StatesDefinitionProvider.XnpNbrConnections.Connection1},
            {0x02, Mpc4g2StatesDefinitionProvider.XnpNbrConnections.Connection2},
            {0x03, Mpc4g2StatesDefinitionProvider.XnpNbrConnections.Connection3},
            {0x04, Mpc4g2StatesDefinitionProvider.XnpNbrConnections.Connection4},
            {0x05, Mpc4g2StatesDefinitionProvider.XnpNbrConnections.Connection5},
            {0x06, Mpc4g2StatesDefinitionProvider.XnpNbrConnections.Connection6},
            {0x07, Mpc4g2StatesDefinitionProvider.XnpNbrConnections.Connection7},
        };

        /// <summary>
        /// Keyed by one bit pulled out of the relay status word, so only 0 and 1 can ever be looked
        /// up.
        /// </summary>
        private readonly Dictionary<ulong, LantariaStateValue> _relayStatus = new Dictionary<ulong, LantariaStateValue>
        {
            { 0, Vm600StatesDefinitionProvider.RelayStatus.DeEnergized},
            { 1, Vm600StatesDefinitionProvider.RelayStatus.Energized},
        };

        /// <summary>
        /// Like _relayStatus, but applied to the relay input word, one bit per relay.
        /// </summary>
        private readonly Dictionary<ulong, LantariaStateValue> _relayInputStatus = new Dictionary<ulong, LantariaStateValue>
        {
            { 0, Vm600StatesDefinitionProvider.RelayInput.Off},
            { 1, Vm600StatesDefinitionProvider.RelayInput.On},
        };

        /// <summary>
        /// Channel number (the key of _channelsById) to the packet element holding that channel's
        /// sensor-OK region. Numbers 0 to 3 are dynamic inputs and 4 to 5 are auxiliary inputs. The
        /// lookup uses the indexer, so a channel number outside 0 to 5 would throw.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, string> _sensorOkRegionStatusByChannelIndex = new System.Collections.Generic.Dictionary<int, string>
        {
            { 0, SENSOR_OK_REGION_DYN_0},
            { 1, SENSOR_OK_REGION_DYN_1},
            { 2, SENSOR_OK_REGION_DYN_2},
            { 3, SENSOR_OK_REGION_DYN_3},
            { 4, SENSOR_OK_REGION_AUX_0},
            { 5, SENSOR_OK_REGION_AUX_1},
        };

        /// <summary>
        /// Slot codes 0 to 14. Any other code yields no slot state.
        /// </summary>
        private readonly Dictionary<uint, LantariaStateValue> _vmeSlotIdValues = new Dictionary<uint, LantariaStateValue>
        {
            {0, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot0},
            {1, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot1},
            {2, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot2},
            {3, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot3},
            {4, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot4},
            {5, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot5},
            {6, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot6},
            {7, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot7},
            {8, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot8},
            {9, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot9},
            {10, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot10},
            {11, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot11},
            {12, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot12},
            {13, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot13},
            {14, Mpc4g2StatesDefinitionProvider.VmeSlotId.Slot14}
        };

        /// <summary>
        /// Licensing codes 0 to 3. Unmapped codes are dropped silently.
        /// </summary>
        private readonly Dictionary<uint, LantariaStateValue> _licensingStatusValues = new Dictionary<uint, LantariaStateValue>
        {
            { 0, Mpc4g2StatesDefinitionProvider.LicensingStatus.Unknown},
            { 1, Mpc4g2StatesDefinitionProvider.LicensingStatus.NoLicense},
            { 2, Mpc4g2StatesDefinitionProvider.LicensingStatus.InvalidLicense},
            { 3, Mpc4g2StatesDefinitionProvider.LicensingStatus.ValidLicense},
        };

        /// <summary>
        /// Input channels found on the device, keyed by their channel number 0 to 5. The key is the
        /// bit index in the sensor power supply and sensor-OK words, the bit index minus one in the
        /// DSI word, and the key into _sensorOkRegionStatusByChannelIndex.
        /// </summary>
        private readonly Dictionary<int, Mpc4g2InputChannel> _channelsById = new Dictionary<int, Mpc4g2InputChannel>();
        /// <summary>
        /// For each active logical function, its bit id in the status word and whether that id
        /// belongs to the first-level or second-level word. The state decoding reads this with the
        /// indexer, so every active function must have an entry.
        /// </summary>
        private readonly Dictionary<Mpc4g2LogicalFunction, (int id, bool isFirstLevel)> _logicalFunctionCardId;

        /// <summary>
        /// Set only at the end of a successful Initialize. Both read methods refuse to run while it
        /// is false.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Element name to its resolved value element (section and offset). It also holds the
        /// offset and size references of array elements.
        /// </summary>
        private Dictionary<string, ValueElement> _valueElementsConfigurationMapping;
        /// <summary>
        /// Array elements used for text fields. Their offset and size come from value elements
        /// stored in _valueElementsConfigurationMapping.
        /// </summary>
        private Dictionary<string, ArrayElement> _arrayElementsConfigurationArrayMapping;
        /// <summary>
        /// Holds only the entities that have a controller. Every decode step checks this map and
        /// the controller's IsUsed flag before emitting a value.
        /// </summary>
        private readonly Dictionary<ILantariaStateEntity, IDataProviderStateEntityController> _stateEntityReference = new Dictionary<ILantariaStateEntity, IDataProviderStateEntityController>();
        /// <summary>
        /// The status-entity counterpart of _stateEntityReference, filled the same way in the
        /// constructor.
        /// </summary>
        private readonly Dictionary<ILantariaStatusEntity, IDataProviderStatusEntityController> _statusEntityReference = new Dictionary<ILantariaStatusEntity, IDataProviderStatusEntityController>();

        private readonly IMpc4g2Device _device;
        private readonly List<Mpc4g2LogicalFunction> _activeLogicalFunctions;
        private readonly Dictionary<uint, ILantariaStateEntity> _relayStateEntities;
        private readonly Dictionary<uint, ILantariaStateEntity> _relayInputStateEntities;
        private readonly ILantariaStateEntity _operatingModeStateEntity;
        private readonly ILantariaStateEntity _errorClassStateEntity;
        private readonly ILantariaStateEntity _ivpAppDiagStateEntity;
        private readonly ILantariaStateEntity _svpaAppDiagStateEntity;
        private readonly ILantariaStateEntity _svpbAppDiagStateEntity;
        private readonly ILantariaStateEntity _xnpNbrConnectionsStateEntity;
        private readonly ILantariaStateEntity _xnpMaxConnectionsStateEntity;
        private readonly ILantariaStateEntity _ethernetLinkStatusStateEntity;
        private readonly ILantariaStateEntity _unlockButtonStateEntity;
        private readonly ILantariaStateEntity _protectionTestButtonStateEntity;
        private readonly ILantariaStateEntity _vmeSlotIdStateEntity;
        private readonly ILantariaStateEntity _licensingStatusStateEntity;
        private readonly ILantariaStatusEntity _protectionConfigurationStatusEntity;
        private readonly ILantariaStatusEntity _configurationSignatureValidityEntity;
        private readonly ILantariaStatusEntity _configurationSignatureCrcEntity;
        private readonly ILantariaStatusEntity _configurationSignatureTimeEntity;
        private readonly ILantariaStatusEntity _configurationSignatureOperatorNameEntity;
        private readonly ILantariaStatusEntity _configurationSignatureOperatorPcIdEntity;
        /// <summary>
        /// Not readonly because CheckConfigId adopts the module's id on the first packet when none
        /// was supplied. Later packets must then carry that same id.
        /// </summary>
        private int? _protectionConfigurationIdentifier;
        /// <summary>
        /// Without a value, every ReadStates and ReadStatus call throws in CheckConfigId.
        /// </summary>
        private readonly int? _monitoringConfigurationIdentifier;

        /// <summary>
        /// Gets all used state entity controllers
        /// </summary>
        public IEnumerable<IDataProviderStateEntityController> StateEntityControllers => _stateEntityReference.Values;

        /// <summary>
        /// Gets all used status entity controllers
        /// </summary>
        public IEnumerable<IDataProviderStatusEntityController> StatusEntityControllers => _statusEntityReference.Values;

        /// <summary>
        /// Does all device-dependent lookups once so per-packet parsing only touches dictionaries.
        /// Both configuration ids are optional here, but their absence is handled differently when
        /// packets are checked.
        /// </summary>
        public Mpc4g2DeviceStatusDataParser(IMpc4g2Device device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider, int? protectionConfigurationIdentifier = null, int? monitoringConfigurationIdentifier = null)
        {
            _protectionConfigurationIdentifier = protectionConfigurationIdentifier;
            _monitoringConfigurationIdentifier = monitoringConfigurationIdentifier;
            _device = device ?? throw new ArgumentNullException(nameof(device));
            // Only relays of type Mpc4g2Relay that also report IsActive are decoded. Other active
            // elements are ignored.
            var activeRelays = device.Relays.ActiveElements.OfType<Mpc4g2Relay>().Where(r => r.IsActive).ToList();
            _activeLogicalFunctions = device.LogicalFunctions.ActiveElements.Where(lf => lf.IsActive).ToList();

            var allRelayStateEntities = activeRelays.SelectMany(r => r.GetStateEntities()).ToList();
            // Takes one status state entity from each active logical function. These are decoded
            // from the first-level or second-level status words.
            var logicalFunctionStateEntities = _activeLogicalFunctions.Select(f => f.GetStateEntity(Vm600StatesDefinitionProvider.LogicalFunctionStatus.Definition.Id)).ToList();
            var inputChannelStateEntities = device.InputChannels.SelectMany(i => i.GetStateEntities()).ToList();

            // Union removes duplicates using default equality, the same equality the dictionary
            // uses. As a result, the Add below never sees the same entity twice.
            var allStateEntities = device.GetChildren().OfType<ILantariaStateEntity>().Union(allRelayStateEntities).Union(logicalFunctionStateEntities).Union(inputChannelStateEntities).ToList();
            allStateEntities.ForEach(s =>
            {
                // An entity without a configured controller is logged and left out of
                // _stateEntityReference, which means no state is ever produced for it.
                if (dataProviderEntityControllersProvider.TryGetEntityController(s.Identifier, out IDataProviderStateEntityController controller))
                {
                    _stateEntityReference.Add(s, controller);
                }
                else
                {
                    _logger.Error($@"The following state has no configuration defined: {s.Name}");
                }
            });

            // Status entities follow the same rule: an entity without a controller is logged and
            // never reported.
            _statusEntityReference = new Dictionary<ILantariaStatusEntity, IDataProviderStatusEntityController>();
            device.StatusEntities.ForEach(s =>
            {
                if (dataProviderEntityControllersProvider.TryGetEntityController(s.Identifier, out IDataProviderStatusEntityController controller))
                {
                    _statusEntityReference.Add(s, controller);
                }
                else
                {
                    _logger.Error($@"The following status has no configuration defined: {s.Name}");
                }
            });

            // Retrieve all input channels
            var dynamicChannelList = device?.InputChannels?.OfType<Mpc4g2DynamicInputChannel>()?.ToList();
            // The null-conditional chain tolerates a missing input channel list. The numbers
            // assigned below become bit positions and region-name keys during decoding. A channel
            // not found on the device is not numbered and is never decoded.
            var auxiliaryChannelList = device?.InputChannels?.OfType<Mpc4g2AuxiliaryInputChannel>().ToList();

            // Dynamic channels
            AddChannelIfNotNull(id: 0, inputChannel: dynamicChannelList?.FirstOrDefault(c => c.InputId == Mpc4g2InputId.DynInput1));
            AddChannelIfNotNull(id: 1, inputChannel: dynamicChannelList?.FirstOrDefault(c => c.InputId == Mpc4g2InputId.DynInput2));
            AddChannelIfNotNull(id: 2, inputChannel: dynamicChannelList?.FirstOrDefault(c => c.InputId == Mpc4g2InputId.DynInput3));
            AddChannelIfNotNull(id: 3, inputChannel: dynamicChannelList?.FirstOrDefault(c => c.InputId == Mpc4g2InputId.DynInput4));
            // Auxiliary Channels
            AddChannelIfNotNull(id: 4, inputChannel: auxiliaryChannelList?.FirstOrDefault(c => c.InputId == Mpc4g2InputId.AuxInput1));
            AddChannelIfNotNull(id: 5, inputChannel: auxiliaryChannelList?.FirstOrDefault(c => c.InputId == Mpc4g2InputId.AuxInput2));

            // For each function, every first-level gate and then every second-level feedback
            // rewrites the same entry, so the id from the last gate processed is kept. A function
            // with no gates gets no entry, and the indexer lookups during decoding would throw for
            // it.
            _logicalFunctionCardId = new Dictionary<Mpc4g2LogicalFunction, (int, bool)>();
            foreach (var function in _activeLogicalFunctions)
            {
                foreach (var firstLevelLogicalFunctionGate in function.FirstLevelLogicalFunction)
                {
                    // The cast requires the concrete Mpc4g2Device; any other IMpc4g2Device
                    // implementation throws InvalidCastException here.
                    var id = Mpc4g2SerializationHelper.GetFirstLevelLogicalFunctionId((Mpc4g2Device)device, firstLevelLogicalFunctionGate);
                    _logicalFunctionCardId[function] = (id, true);
                }

                foreach (var feedback in function.SecondLevelLogicalFunction)
                {
                    var id = Mpc4g2SerializationHelper.GetSecondLevelLogicalFunctionId((Mpc4g2Device)device, feedback);
                    _logicalFunctionCardId[function] = (id, false);
                }
            }

            // The key is the relay's bit index in the status word. A fault relay uses bit 0 and
            // any other relay uses its RelayId. ToDictionary throws if two active relays end up
            // with the same index.
            _relayStateEntities = activeRelays.ToDictionary(r => r is Mpc4g2FaultRelay ? 0u : (uint)r.RelayId, r => r.GetStateEntity(Vm600StatesDefinitionProvider.RelayStatus.Definition.Id));
            // Uses the same bit indexing as _relayStateEntities, but applied to the relay input
            // word.
            _relayInputStateEntities = activeRelays.ToDictionary(r => r is Mpc4g2FaultRelay ? 0u : (uint)r.RelayId, r => r.GetStateEntity(Vm600StatesDefinitionProvider.RelayInput.Definition.Id));
            // Device-level entities are fetched once here so each packet decode only has to check
            // _stateEntityReference.
            _operatingModeStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.OperatingMode.Definition.Id);
            _errorClassStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.ErrorClass.Definition.Id);
            _ivpAppDiagStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.IvpAppDiag.Definition.Id);
            _svpaAppDiagStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.SvpaAppDiag.Definition.Id);
            _svpbAppDiagStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.SvpbAppDiag.Definition.Id);
            _xnpNbrConnectionsStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.XnpNbrConnections.Definition.Id);
            _xnpMaxConnectionsStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.XnpMaxConnections.Definition.Id);
            _ethernetLinkStatusStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.EthernetLinkStatus.Definition.Id);
            _unlockButtonStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.ButtonStatus.UnlockButtonDefinition.Id);
            _protectionTestButtonStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.ButtonStatus.ProtectionTestButtonDefinition.Id);
            _vmeSlotIdStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.VmeSlotId.Definition.Id);
            _licensingStatusStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.LicensingStatus.Definition.Id);
            // These status entities are checked for null before use in GenerateStatusItems, so a
            // device without one of them simply omits that item.
            _protectionConfigurationStatusEntity = _device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ProtectionConfigurationStatus.Id);
            _configurationSignatureValidityEntity = _device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureValidity.Id);
            _configurationSignatureCrcEntity = _device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureCrc.Id);
            _configurationSignatureTimeEntity = _device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureTime.Id);
            _configurationSignatureOperatorNameEntity = _device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureOperatorName.Id);
            _configurationSignatureOperatorPcIdEntity = _device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureOperatorPcId.Id);
        }

        /// <summary>
        /// Resolves all element names against the packet description and sets _initialized only
        /// when every step completes. Calling it again rebuilds both maps from scratch.
        /// </summary>
        public override void Initialize(string packetDescription)
        {
            // Base initialization with the description runs first, before the Parser lookups that
            // follow depend on it.
            base.Initialize(packetDescription);
            try
            {
                // Missing elements are only logged, so initialization succeeds even when some
                // fields cannot be decoded later.
                _valueElementsConfigurationMapping = new Dictionary<string, ValueElement>();
                AddValueElementConfigurationMapping(OPERATION_MODE);
                AddValueElementConfigurationMapping(ERROR_CLASS);
                AddValueElementConfigurationMapping(IVP_APP_DIAG);
                AddValueElementConfigurationMapping(SVPA_APP_DIAG);
                AddValueElementConfigurationMapping(SVPB_APP_DIAG);
                AddValueElementConfigurationMapping(XNP_CONNECTIONS);
                AddValueElementConfigurationMapping(XNP_MAX_CONNECTIONS);
                AddValueElementConfigurationMapping(ETHERNET_LINK_STATUS);
                AddValueElementConfigurationMapping(DSI_STATUS);
                AddValueElementConfigurationMapping(BUTTON_STATUS);
                AddValueElementConfigurationMapping(SENSOR_POWER_SUPPLY_STATUS);
                AddValueElementConfigurationMapping(SENSOR_OK_STATUS);
                AddValueElementConfigurationMapping(SENSOR_OK_REGION_DYN_0);
                AddValueElementConfigurationMapping(SENSOR_OK_REGION_DYN_1);
                AddValueElementConfigurationMapping(SENSOR_OK_REGION_DYN_2);
                AddValueElementConfigurationMapping(SENSOR_OK_REGION_DYN_3);
                AddValueElementConfigurationMapping(SENSOR_OK_REGION_AUX_0);
                AddValueElementConfigurationMapping(SENSOR_OK_REGION_AUX_1);
                AddValueElementConfigurationMapping(FIRST_LEVEL_LOGICAL_FUNCTION_STATUS);
                AddValueElementConfigurationMapping(SECOND_LEVEL_LOGICAL_FUNCTION_STATUS);
                AddValueElementConfigurationMapping(RELAY_STATUS);
                AddValueElementConfigurationMapping(RELAY_INPUT);
                AddValueElementConfigurationMapping(VME_SLOT_ID);
                AddValueElementConfigurationMapping(LICENSING_STATUS_ID);
                AddValueElementConfigurationMapping(PROTECTION_CONFIGURATION_STATUS);
                AddValueElementConfigurationMapping(CONFIGURATION_SIGNATURE_VALIDITY);
                AddValueElementConfigurationMapping(CONFIGURATION_SIGNATURE_CRC);
                AddValueElementConfigurationMapping(CONFIGURATION_SIGNATURE_TIME);
                AddValueElementConfigurationMapping(CONFIGURATION_SIGNATURE_OPERATOR_NAME);
                AddValueElementConfigurationMapping(CONFIG_ID);
                AddValueElementConfigurationMapping(CM_CONFIG_ID);
                // The array mapping is built after the value mapping because the loop below adds
                // the arrays' offset and size references into the value mapping.
                _arrayElementsConfigurationArrayMapping = new Dictionary<string, ArrayElement>();
                AddArrayElementConfigurationMapping(CONFIGURATION_SIGNATURE_OPERATOR_NAME);
                AddArrayElementConfigurationMapping(CONFIGURATION_SIGNATURE_OPERATOR_PC_ID);
                // Stores each array's offset and size reference elements under their own names so
                // TryGetStringValue can resolve them. The indexer overwrites an existing entry
                // instead of throwing on a duplicate name.
                foreach(var elementConfigurationArray in _arrayElementsConfigurationArrayMapping)
                {
                    if(Parser.TryGetDataBlockValueElement(elementConfigurationArray.Value.OffsetRef, out var valueElementConfiguration))
                    {
                        _valueElementsConfigurationMapping[elementConfigurationArray.Value.OffsetRef] = valueElementConfiguration;
                    }
                    if(Parser.TryGetDataBlockValueElement(elementConfigurationArray.Value.SizeRef, out var sizeElementConfiguration))
                    {
                        _valueElementsConfigurationMapping[elementConfigurationArray.Value.SizeRef] = sizeElementConfiguration;
                    }
                }
                // Reached only if nothing above threw, so a failed Initialize leaves the parser
                // unusable.
                _initialized = true;
            }
            catch (Exception ex)
            {
                // Exceptions that ExceptionHelper marks as unwrappable pass through unchanged. All
                // others are wrapped in a FormatException that keeps the original as its inner
                // exception.
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }

                throw new FormatException("Cannot parse packet description of packet", ex);
            }
        }

        /// <summary>
        /// Requires Initialize. CheckConfigId runs before any decoding, so a packet with mismatched
        /// configuration ids throws and yields no states at all.
        /// </summary>
        public IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> ReadStates(XnpSectionCollection sectionCollection)
        {
            if (!_initialized)
            {
                throw new ApplicationException("Internal data for parsing has to be initialized!");
            }

            // This may also fix _protectionConfigurationIdentifier from the packet on the first
            // call, which affects every later ReadStates and ReadStatus.
            CheckConfigId(sectionCollection);
            return GenerateStateValues(sectionCollection);
        }

        /// <summary>
        /// Mirrors ReadStates, but returns configuration and signature status items stamped with
        /// the caller's timestamp.
        /// </summary>
        public IEnumerable<ILantariaStatusItem> ReadStatus(XnpSectionCollection sectionCollection, DateTime timestamp)
        {
            if (!_initialized)
            {
                throw new ApplicationException("Internal data for parsing has to be initialized!");
            }

            CheckConfigId(sectionCollection);
            return GenerateStatusItems(sectionCollection, timestamp);
        }

        /// <summary>
        /// Throws unless the packet's ids match the expected ones. Example: with the protection id
        /// unset, validity false and CmConfigId 7, the protection id is adopted as 7. A later
        /// packet with CmConfigId 8 then throws InvalidVersionException. The ConfigId is always
        /// compared with the monitoring id given to the constructor.
        /// </summary>
        private void CheckConfigId(XnpSectionCollection sectionCollection)
        {
            // The monitoring id is never learned from the packet, so a parser built without one
            // rejects every packet.
            if (!_monitoringConfigurationIdentifier.HasValue)
            {
                throw new InvalidOperationException("Monitoring configuration is not valid");
            }
            
            // The packet must carry both configuration ids and the signature validity flag. If any
            // one cannot be resolved, the read fails with InvalidOperationException.
            if (!TryGetUintValue(sectionCollection, CM_CONFIG_ID, out var cmConfigId))
            {
                throw new InvalidOperationException("Cannot read CmConfigId from packet data!");
            }
            if (!TryGetUintValue(sectionCollection, CONFIG_ID, out var configId))
            {
                throw new InvalidOperationException("Cannot read ConfigId from packet data!");
            }
            
            if (!TryGetBoolValue(sectionCollection, CONFIGURATION_SIGNATURE_VALIDITY, out var configurationSignatureValidity))
            {
                throw new InvalidOperationException("Cannot read configuration signature validity status from packet data!");
            }

            // An unset protection id is adopted from the module only while the configuration
            // signature is reported invalid. With a valid signature, the missing id is treated as
            // a version mismatch.
            if (!_protectionConfigurationIdentifier.HasValue)
            {
                if (configurationSignatureValidity)
                {
                    throw new InvalidVersionException($@"ProtectionId is not machting with the PC software (configured = {
                        _protectionConfigurationIdentifier}, module = {cmConfigId}).");
                }

                // Once stored, the adopted id stays for the life of the instance, so the
                // comparison below passes for this packet and constrains all later ones.
                _protectionConfigurationIdentifier = (int)cmConfigId;
            }

            if (cmConfigId != _protectionConfigurationIdentifier)
            {
                throw new InvalidVersionException($@"ProtectionId is not machting with the PC software (configured = {
                    _protectionConfigurationIdentifier}, module = {cmConfigId}).");
            }

            // The monitoring configuration id is compared with the plain ConfigId field, not with
            // CmConfigId.
            if (configId != _monitoringConfigurationIdentifier)
            {
                throw new InvalidVersionException($@"ProtectionId is not machting with the PC software (configured = {
                    _monitoringConfigurationIdentifier}, module = {configId}).");
            }
        }

        /// <summary>
        /// Records the element when the description defines it. Otherwise it logs a warning, and
        /// every later Try*Value call for that name returns false. Adding a name twice makes
        /// Dictionary.Add throw, which Initialize wraps in a FormatException.
        /// </summary>
        private void AddValueElementConfigurationMapping(string elementName)
        {
            if (Parser.TryGetDataBlockValueElement(elementName, out var valueElement))
            {
                _valueElementsConfigurationMapping.Add(elementName, valueElement);
            }
            else
            {
                _logger.Warning("Cannot map value element of configuration {ConfigName}", elementName);
            }
        }

        /// <summary>
        /// Works the same way for array elements, which are needed only by TryGetStringValue.
        /// </summary>
        private void AddArrayElementConfigurationMapping(string elementName)
        {
            if (Parser.TryGetDataBlockArrayElement(elementName, out var arrayElement))
            {
                _arrayElementsConfigurationArrayMapping.Add(elementName, arrayElement);
            }
            else
            {
                _logger.Warning("Cannot map array element of configuration {ConfigName}", elementName);
            }
        }

        /// <summary>
        /// Lets the constructor register the six channel numbers unconditionally. Add throws if the
        /// same number is registered twice.
        /// </summary>
        private void AddChannelIfNotNull(int id, Mpc4g2InputChannel inputChannel)
        {
            if (inputChannel != null)
            {
                _channelsById.Add(id, inputChannel);
            }
        }

        /// <summary>
        /// Builds the state list field by field. Each block is independent, so a missing element,
        /// an unused controller or an unmapped code drops only that entity's state. The returned
        /// list is fully built rather than lazily enumerated.
        /// </summary>
        private IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> GenerateStateValues(XnpSectionCollection sectionCollection)
        {
            var states = new List<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>>();

            // The relay word is read as 64 bits, so relay bit indexes up to 63 can be addressed.
            if (TryGetUlongValue(sectionCollection, RELAY_STATUS, out var relayStatus))
            {
                foreach (var relayStateEntity in _relayStateEntities)
                {
                    // Shifts the word right by the relay's bit index and keeps the lowest bit. For
                    // example, relay status 0b101 and key 2 give (5 >> 2) & 1 = 1, which maps to
                    // Energized. Key 1 gives 0, which maps to DeEnergized.
                    if (_stateEntityReference.TryGetValue(relayStateEntity.Value, out var controller) && controller.IsUsed && _relayStatus.TryGetValue((relayStatus >> (int)relayStateEntity.Key) & 1, out var state))
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(relayStateEntity.Value.Identifier, state));
                    }
                }
            }

            if (TryGetUlongValue(sectionCollection, RELAY_INPUT, out var relayInput))
            {
                foreach (var relayInputStateEntity in _relayInputStateEntities)
                {
                    if (_stateEntityReference.TryGetValue(relayInputStateEntity.Value, out var controller) && controller.IsUsed && _relayInputStatus.TryGetValue((relayInput >> (int)relayInputStateEntity.Key) & 1, out var state))
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(relayInputStateEntity.Value.Identifier, state));
                    }
                }
            }


            // Emitted only when the element resolves, the controller exists and is used, and the
            // raw code is in _operatingModeValues. Otherwise nothing is emitted for the operating
            // mode.
            if (TryGetUintValue(sectionCollection, OPERATION_MODE, out var operatingModeValue) &&
                _stateEntityReference.TryGetValue(_operatingModeStateEntity, out var operatingModeController) && operatingModeController.IsUsed &&
                _operatingModeValues.TryGetValue(operatingModeValue, out var operatingMode))
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(_operatingModeStateEntity.Identifier, operatingMode));
            }

            if (TryGetUintValue(sectionCollection, ERROR_CLASS, out var errorClassValue) &&
                _stateEntityReference.TryGetValue(_errorClassStateEntity, out var errorClassController) && errorClassController.IsUsed &&
                _errorClassValues.TryGetValue(errorClassValue, out var errorClass))
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(_errorClassStateEntity.Identifier, errorClass));
            }

            // The three application diagnostic words each use _diagnosticBitValues with an
            // exact-value lookup, not a per-bit test.
            if (TryGetUintValue(sectionCollection, IVP_APP_DIAG, out var ivpAppDiagValue) &&
                _stateEntityReference.TryGetValue(_ivpAppDiagStateEntity, out var ivpAppDiagController) && ivpAppDiagController.IsUsed &&
                _diagnosticBitValues.TryGetValue(ivpAppDiagValue, out var ivpAppDiag))
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(_ivpAppDiagStateEntity.Identifier, ivpAppDiag));
            }

            if (TryGetUintValue(sectionCollection, SVPA_APP_DIAG, out var svpaAppDiagValue) &&
                _stateEntityReference.TryGetValue(_svpaAppDiagStateEntity, out var svpaAppDiagController) && svpaAppDiagController.IsUsed &&
                _diagnosticBitValues.TryGetValue(svpaAppDiagValue, out var svpaAppDiag))
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(_svpaAppDiagStateEntity.Identifier, svpaAppDiag));
            }

            if (TryGetUintValue(sectionCollection, SVPB_APP_DIAG, out var svpbAppDiagValue) &&
                _stateEntityReference.TryGetValue(_svpbAppDiagStateEntity, out var svpbAppDiagController) && svpbAppDiagController.IsUsed &&
                _diagnosticBitValues.TryGetValue(svpbAppDiagValue, out var svpbAppDiag))
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(_svpbAppDiagStateEntity.Identifier, svpbAppDiag));
            }

            // The raw count must be 1 to 7 to produce a state.
            if (TryGetUintValue(sectionCollection, XNP_CONNECTIONS, out var nbrConnectionsValue) &&
                _stateEntityReference.TryGetValue(_xnpNbrConnectionsStateEntity, out var nbrConnectionsController) && nbrConnectionsController.IsUsed &&
                _nbrConnectionsValues.TryGetValue(nbrConnectionsValue, out var nbrConnections))
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(_xnpNbrConnectionsStateEntity.Identifier, nbrConnections));
            }

            // This flag is read as a single byte, where any nonzero byte means the maximum was
            // exceeded. The controller is checked before the packet is read, which does not change
            // the result.
            if (_stateEntityReference.TryGetValue(_xnpMaxConnectionsStateEntity, out var maxConnect) && maxConnect.IsUsed &&
                TryGetBoolValue(sectionCollection, XNP_MAX_CONNECTIONS, out var maxConnectionsExceeded))
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(_xnpMaxConnectionsStateEntity.Identifier, maxConnectionsExceeded ? Mpc4g2StatesDefinitionProvider.XnpMaxConnections.Exceeded : Mpc4g2StatesDefinitionProvider.XnpMaxConnections.NotExceeded));
            }

            if (_stateEntityReference.TryGetValue(_ethernetLinkStatusStateEntity, out var ethernetLinkStatusController) && ethernetLinkStatusController.IsUsed &&
                TryGetBoolValue(sectionCollection, ETHERNET_LINK_STATUS, out var ethernetLinkStatus))
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(_ethernetLinkStatusStateEntity.Identifier, ethernetLinkStatus ? Mpc4g2StatesDefinitionProvider.EthernetLinkStatus.Connected : Mpc4g2StatesDefinitionProvider.EthernetLinkStatus.NotConnected));
            }

            // In the DSI word, bit 0 belongs to the device-wide trip-multiply state and bit n+1 to
            // input channel n.
            if (TryGetUintValue(sectionCollection, DSI_STATUS, out var dsiStatusValue))
            {
                // The trip-multiply entity is fetched per packet rather than cached in the
                // constructor.
                var tripMultiplyStatusStateEntity = _device.GetStateEntity(Mpc4g2StatesDefinitionProvider.DsiStatus.TripMultiplyDefinition.Id);
                if (_stateEntityReference.TryGetValue(tripMultiplyStatusStateEntity, out var controller) && controller.IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                        tripMultiplyStatusStateEntity.Identifier,
                        GetDsiStatus(dsiStatusValue, 0u)));
                }

                foreach (var channel in _channelsById)
                {
                    // Single throws if a channel does not carry exactly one danger-bypass entity,
                    // which aborts the whole ReadStates call.
                    var dangerBypassStatusStateEntity = channel.Value.GetStateEntities().Single(e => e.DefinitionId.Equals(Mpc4g2StatesDefinitionProvider.DsiStatus.DangerBypassDefinition.Id));
                    if (_stateEntityReference.TryGetValue(dangerBypassStatusStateEntity, out var ctrl) && ctrl.IsUsed)
                    {
                        // The shift by one skips the trip-multiply bit. For example, channel 2
                        // tests mask 1 << 3 = 8.
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                            dangerBypassStatusStateEntity.Identifier,
                            GetDsiStatus(dsiStatusValue, (uint)(channel.Key + 1))));
                    }
                }
            }

            // In the button word, bit 0 is the unlock button and bit 1 is the protection test
            // button. A set bit maps to Unlocked, a clear bit to Locked.
            if (TryGetUintValue(sectionCollection, BUTTON_STATUS, out var buttonStatusValue))
            {
                if (_stateEntityReference.TryGetValue(_unlockButtonStateEntity, out var ctrl) && ctrl.IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                    _unlockButtonStateEntity.Identifier,
                    GetButtonStatus(buttonStatusValue, 0u)));
                }
                if (_stateEntityReference.TryGetValue(_protectionTestButtonStateEntity, out var ctr) && ctr.IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                    _protectionTestButtonStateEntity.Identifier,
                    GetButtonStatus(buttonStatusValue, 1u)));
                }
            }

            // The sensor power supply word uses the channel number directly as the bit index. For
            // example, auxiliary channel 4 tests mask 16.
            if (TryGetUintValue(sectionCollection, SENSOR_POWER_SUPPLY_STATUS, out var sensorPowerSupplyStatusValue))
            {
                foreach (var channel in _channelsById)
                {
                    var sensorPowerSupplyStatusStateEntity = channel.Value.GetStateEntities().Single(e => e.DefinitionId.Equals(Mpc4g2StatesDefinitionProvider.SensorPowerSupplyStatus.Definition.Id));
                    if (_stateEntityReference.TryGetValue(sensorPowerSupplyStatusStateEntity, out var controller) && controller.IsUsed)
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                            sensorPowerSupplyStatusStateEntity.Identifier,
                            GetSensorPowerSupplyStatus(sensorPowerSupplyStatusValue, (uint)channel.Key)));
                    }
                }
            }

            // The sensor-OK word is indexed the same way as the power supply word, one bit per
            // channel number.
            if (TryGetUintValue(sectionCollection, SENSOR_OK_STATUS, out var sensorOkStatusValue))
            {
                foreach (var channel in _channelsById)
                {
                    var sensorOkStatusStateEntity = channel.Value.GetStateEntities().Single(e => e.DefinitionId.Equals(Mpc4g2StatesDefinitionProvider.SensorOkStatus.Definition.Id));
                    if (_stateEntityReference.TryGetValue(sensorOkStatusStateEntity, out var controller) && controller.IsUsed)
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                            sensorOkStatusStateEntity.Identifier,
                            GetSensorOkStatus(sensorOkStatusValue, (uint)channel.Key)));
                    }
                }
            }

            // Unlike the other blocks, this one logs an error when a channel's region element
            // cannot be resolved, and then continues with the next channel.
            foreach (var channel in _channelsById)
            {
                var sensorOkRegionName = _sensorOkRegionStatusByChannelIndex[channel.Key];
                if (TryGetUintValue(sectionCollection, sensorOkRegionName, out var sensorOkRegionStatusValue))
                {
                    var sensorOkRegionStatusStateEntity = channel.Value.GetStateEntities().Single(e => e.DefinitionId.Equals(Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Definition.Id));
                    if (_stateEntityReference.TryGetValue(sensorOkRegionStatusStateEntity, out var controller) && controller.IsUsed)
                    {
                        // A region code the helper cannot map still produces a state, NoRegion,
                        // instead of being dropped.
                        states.Add(Mpc4g2SensorOkRegionHelper.TryGetRegionStateValue(sensorOkRegionStatusValue, out var sensorOkRegionStatus)
                            ? new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(sensorOkRegionStatusStateEntity.Identifier, sensorOkRegionStatus)
                            : new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(sensorOkRegionStatusStateEntity.Identifier, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.NoRegion));
                    }
                }
                else
                {
                    _logger.Error("Cannot retrieve LogicFunRef[" + sensorOkRegionName);
                }
            }

            // Only functions whose stored id is first-level are decoded from this word.
            // Second-level functions are decoded from the next word.
            if (TryGetUintValue(sectionCollection, FIRST_LEVEL_LOGICAL_FUNCTION_STATUS, out var firstLevelLogicalFunctionsStatusValue))
            {
                // Indexing _logicalFunctionCardId throws for an active function that had no gates
                // when the parser was constructed.
                foreach (var logicalFunction in _activeLogicalFunctions.Where(f => _logicalFunctionCardId[f].isFirstLevel))
                {
                    var logicalFunctionStatusStateEntity = logicalFunction.GetStateEntities().Single(e => e.DefinitionId.Equals(Vm600StatesDefinitionProvider.LogicalFunctionStatus.Definition.Id));
                    if (_stateEntityReference.TryGetValue(logicalFunctionStatusStateEntity, out var controller) && controller.IsUsed)
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                            logicalFunctionStatusStateEntity.Identifier,
                            GetLogicalFunctionStatus(firstLevelLogicalFunctionsStatusValue, _logicalFunctionCardId[logicalFunction].id)));
                    }
                }
            }

            // The second-level word uses the same one-based bit numbering as the first-level word.
            if (TryGetUintValue(sectionCollection, SECOND_LEVEL_LOGICAL_FUNCTION_STATUS, out var secondLevelLogicalFunctionsStatusValue))
            {
                foreach (var logicalFunction in _activeLogicalFunctions.Where(f => !_logicalFunctionCardId[f].isFirstLevel))
                {
                    var logicalFunctionStatusStateEntity = logicalFunction.GetStateEntities().Single(e => e.DefinitionId.Equals(Vm600StatesDefinitionProvider.LogicalFunctionStatus.Definition.Id));
                    if (_stateEntityReference.TryGetValue(logicalFunctionStatusStateEntity, out var controller) && controller.IsUsed)
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                            logicalFunctionStatusStateEntity.Identifier,
                            GetLogicalFunctionStatus(secondLevelLogicalFunctionsStatusValue, _logicalFunctionCardId[logicalFunction].id)));
                    }
                }
            }

            // Slot codes outside 0 to 14 produce no slot state.
            if (TryGetUintValue(sectionCollection, VME_SLOT_ID, out var vmeSlotIdValue) &&
                _stateEntityReference.TryGetValue(_vmeSlotIdStateEntity, out var vmeSlotIdController) && vmeSlotIdController.IsUsed &&
                _vmeSlotIdValues.TryGetValue(vmeSlotIdValue, out var vmeSlotId))
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(_vmeSlotIdStateEntity.Identifier, vmeSlotId));
            }

            if (TryGetUintValue(sectionCollection, LICENSING_STATUS_ID, out var licensingStatusValue) &&
                _stateEntityReference.TryGetValue(_licensingStatusStateEntity, out var licensingStatusController) && licensingStatusController.IsUsed &&
                _licensingStatusValues.TryGetValue(licensingStatusValue, out var licensingStatus))
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(_licensingStatusStateEntity.Identifier, licensingStatus));
            }

            // The list may be empty if no element resolves or no controller is in use.
            return states;
        }

        /// <summary>
        /// Produces the configuration and signature status items. Each item needs a non-null
        /// entity, a value that can be read and a used controller, and items that fail any of these
        /// are left out.
        /// </summary>
        private IEnumerable<ILantariaStatusItem> GenerateStatusItems(XnpSectionCollection sectionCollection, DateTime timestamp)
        {
            var items = new List<ILantariaStatusItem>();

            // The protection configuration status and the signature validity are single-byte
            // booleans.
            if (_protectionConfigurationStatusEntity != null &&
                TryGetBoolValue(sectionCollection, PROTECTION_CONFIGURATION_STATUS, out var protectionConfigurationStatus) &&
                _statusEntityReference.TryGetValue(_protectionConfigurationStatusEntity, out var protectionStatusController) && protectionStatusController.IsUsed)
            {
                items.Add(new BooleanStatusItem(_protectionConfigurationStatusEntity.Identifier, timestamp, protectionConfigurationStatus));
            }

            if (_configurationSignatureValidityEntity != null &&
                TryGetBoolValue(sectionCollection, CONFIGURATION_SIGNATURE_VALIDITY, out var configurationSignatureValidity) &&
                _statusEntityReference.TryGetValue(_configurationSignatureValidityEntity, out var validityController) && validityController.IsUsed)
            {
                items.Add(new BooleanStatusItem(_configurationSignatureValidityEntity.Identifier, timestamp, configurationSignatureValidity));
            }

            // The CRC is reported as the raw 32-bit value read at the element's offset.
            if (_configurationSignatureCrcEntity != null &&
                TryGetUintValue(sectionCollection, CONFIGURATION_SIGNATURE_CRC, out var configurationSignatureCrc) &&
                _statusEntityReference.TryGetValue(_configurationSignatureCrcEntity, out var crcController) && crcController.IsUsed)
            {
                items.Add(new UintStatusItem(_configurationSignatureCrcEntity.Identifier, timestamp, configurationSignatureCrc));
            }

            // The signature time uses eight bytes, read through TryGetDateTimeValue. A conversion
            // failure there drops only this item.
            if (_configurationSignatureTimeEntity != null &&
                TryGetDateTimeValue(sectionCollection, CONFIGURATION_SIGNATURE_TIME, out var configurationSignatureTime) &&
                _statusEntityReference.TryGetValue(_configurationSignatureTimeEntity, out var timeController) && timeController.IsUsed)
            {
                items.Add(new DateTimeStatusItem(_configurationSignatureTimeEntity.Identifier, timestamp, configurationSignatureTime));
            }

            // Text items come from array elements whose offset and size are read from the packet
            // itself, via TryGetStringValue.
            if (_configurationSignatureOperatorNameEntity != null &&
                TryGetStringValue(sectionCollection, CONFIGURATION_SIGNATURE_OPERATOR_NAME, out var configurationSignatureOperatorName) &&
                _statusEntityReference.TryGetValue(_configurationSignatureOperatorNameEntity, out var nameController) && nameController.IsUsed)
            {
                items.Add(new TextStatusItem(_configurationSignatureOperatorNameEntity.Identifier, timestamp, configurationSignatureOperatorName));
            }

            if (_configurationSignatureOperatorPcIdEntity != null &&
                TryGetStringValue(sectionCollection, CONFIGURATION_SIGNATURE_OPERATOR_PC_ID, out var configurationSignatureOperatorPcId) &&
                _statusEntityReference.TryGetValue(_configurationSignatureOperatorPcIdEntity, out var idController) && idController.IsUsed)
            {
                items.Add(new TextStatusItem(_configurationSignatureOperatorPcIdEntity.Identifier, timestamp, configurationSignatureOperatorPcId));
            }

            // Returned as a fully built list.
            return items;
        }

        /// <summary>
        /// Reads eight bytes at the element's offset in its section using BitConverter, which uses
        /// the machine's byte order. BitConverter throws if fewer than eight bytes remain. An
        /// unmapped name returns false with value 0.
        /// </summary>
        private bool TryGetUlongValue(XnpSectionCollection sectionCollection, string identifier, out ulong value)
        {
            if (_valueElementsConfigurationMapping.TryGetValue(identifier, out var element))
            {
                value = BitConverter.ToUInt64(sectionCollection[element.Section].Data, element.DataSizeOffset);
                return true;
            }

            value = 0;
            return false;
        }

        private bool TryGetUintValue(XnpSectionCollection sectionCollection, string identifier, out uint value)
        {
            if (_valueElementsConfigurationMapping.TryGetValue(identifier, out var element))
            {
                // This is the four-byte counterpart of TryGetUlongValue. Its section and offset
                // come from the element resolved in Initialize.
                value = BitConverter.ToUInt32(sectionCollection[element.Section].Data, element.DataSizeOffset);
                return true;
            }

            value = 0;
            return false;
        }

        private bool TryGetBoolValue(XnpSectionCollection sectionCollection, string identifier, out bool value)
        {
            if (_valueElementsConfigurationMapping.TryGetValue(identifier, out ValueElement element))
            {
                // BitConverter.ToBoolean reads one byte, and any nonzero byte gives true.
                value = BitConverter.ToBoolean(sectionCollection[element.Section].Data, element.DataSizeOffset);
                return true;
            }

            value = false;
            return false;
        }

        /// <summary>
        /// Builds an XnpDateTime from two consecutive 32-bit words at the offset and the offset
        /// plus 4. Any exception during the read or the conversion is caught and reported as false
        /// with the default DateTime.
        /// </summary>
        private bool TryGetDateTimeValue(XnpSectionCollection sectionCollection, string identifier, out DateTime value)
        {
            if (_valueElementsConfigurationMapping.TryGetValue(identifier, out ValueElement element))
            {
                try
                {
                    var xnpDateTime = new XnpDateTime(
                        BitConverter.ToUInt32(sectionCollection[element.Section].Data, element.DataSizeOffset),
                        BitConverter.ToUInt32(sectionCollection[element.Section].Data, element.DataSizeOffset + 4));
                    value = xnpDateTime.Time;
                    return true;
                }
                catch
                {
                    value = default;
                    return false;
                }
            }

            value = default;
            return false;
        }
        /// <summary>
        /// Reads a text field whose location is stored in the packet. One value element gives the
        /// byte offset and another gives the length, both read as 32-bit numbers. That range is
        /// then taken from the array element's section and decoded as UTF-8. All three mappings
        /// must exist.
        /// </summary>
        private bool TryGetStringValue(XnpSectionCollection sectionCollection, string identifier, out string value)
        {
            if (_arrayElementsConfigurationArrayMapping.TryGetValue(identifier, out var arrayElementConfig) &&
                _valueElementsConfigurationMapping.TryGetValue(arrayElementConfig.OffsetRef, out var offsetElementConfig) &&
                _valueElementsConfigurationMapping.TryGetValue(arrayElementConfig.SizeRef, out var sizeElementConfig))
            {
                // The offset and length are cast from uint to int, so they are taken from the
                // packet as is and not checked against the configuration.
                int offsetElement = (int)BitConverter.ToUInt32(sectionCollection[offsetElementConfig.Section].Data, offsetElementConfig.DataSizeOffset);
                int sizeElement = (int)BitConverter.ToUInt32(sectionCollection[sizeElementConfig.Section].Data, sizeElementConfig.DataSizeOffset);
                var arrayElement = sectionCollection[arrayElementConfig.Section].Data;
                // The range must fit inside the section data. For example, offset 16 and size 8
                // need at least 24 bytes, so a 20-byte section returns false with a null value.
                if(arrayElement.Length < offsetElement + sizeElement)
                {
                    value = null;
                    return false;
                }
                byte[] temp = new byte[sizeElement];
                Buffer.BlockCopy(arrayElement, offsetElement, temp, 0, sizeElement);
                // Decodes the bytes as UTF-8 without trimming, so any padding bytes in the range
                // stay in the string.
                value = Encoding.UTF8.GetString(temp);
                return true;
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Tests one bit of the DSI word, where a set bit means Active. For example, a word of
        /// 0b1001 with bit 3 gives Active and with bit 1 gives NotActive.
        /// </summary>
        private static ILantariaStateValue GetDsiStatus(uint dsiStatus, uint dsiBit)
        {
            uint mask = 1u << (int)dsiBit;
            if ((dsiStatus & mask) == 0)
            {
                return Mpc4g2StatesDefinitionProvider.DsiStatus.NotActive;
            }

            return Mpc4g2StatesDefinitionProvider.DsiStatus.Active;
        }

        /// <summary>
        /// Tests one bit of the button word, where a set bit maps to Unlocked and a clear bit to
        /// Locked.
        /// </summary>
        private static ILantariaStateValue GetButtonStatus(uint buttonStatus, uint buttonBit)
        {
            uint mask = 1u << (int)buttonBit;
            if ((buttonStatus & mask) == 0)
            {
                return Mpc4g2StatesDefinitionProvider.ButtonStatus.Locked;
            }

            return Mpc4g2StatesDefinitionProvider.ButtonStatus.Unlocked;
        }

        /// <summary>
        /// A set bit means the sensor supply for that channel is On, and a clear bit means Off.
        /// </summary>
        private static ILantariaStateValue GetSensorPowerSupplyStatus(uint sensorPowerSupplyStatus, uint sensorPowerSupplyStatusBit)
        {
            uint mask = 1u << (int)sensorPowerSupplyStatusBit;
            if ((sensorPowerSupplyStatus & mask) == 0)
            {
                return Mpc4g2StatesDefinitionProvider.SensorPowerSupplyStatus.Off;
            }

            return Mpc4g2StatesDefinitionProvider.SensorPowerSupplyStatus.On;
        }

        /// <summary>
        /// A set bit maps to Ok and a clear bit to NotOk for the given channel bit.
        /// </summary>
        private static ILantariaStateValue GetSensorOkStatus(uint sensorOkStatus, uint sensorOkBit)
        {
            uint mask = 1u << (int)sensorOkBit;
            if ((sensorOkStatus & mask) == 0)
            {
                return Mpc4g2StatesDefinitionProvider.SensorOkStatus.NotOk;
            }

            return Mpc4g2StatesDefinitionProvider.SensorOkStatus.Ok;
        }

        /// <summary>
        /// Logical function ids are one-based, so id n tests bit n-1 of the status word. For
        /// example, id 3 uses mask 1 &lt;&lt; 2 = 4, and a word of 0b0110 gives Activated.
        /// </summary>
        private static ILantariaStateValue GetLogicalFunctionStatus(uint logicalFunctionStatus, int logicalFunctionId)
        {
            uint mask = (uint)(1 << (logicalFunctionId - 1));
            if ((logicalFunctionStatus & mask) == 0)
            {
                return Vm600StatesDefinitionProvider.LogicalFunctionStatus.NotActivated;
            }

            return Vm600StatesDefinitionProvider.LogicalFunctionStatus.Activated;
        }
    }
}
