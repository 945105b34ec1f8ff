/*
 * Turns raw status packets from a device module into state values for the entities that the
 * device's data providers control. The constructor gathers the device's fixed status entities plus
 * those of its active relays, logical functions and input channels, and maps each one to its
 * controller. Initialize must be called once with a packet description: it resolves the named
 * data-block elements that later reads use, and then lets the subclass do its own setup.
 * ReadStates then checks the configuration id carried in each section collection before the
 * subclass builds the values. The static and protected getters decode raw register numbers into
 * state values for subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;
using ch.AlraBex.Lantaria.States;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    /// <summary>
    /// Subclasses supply CustomInitialize, which runs at the end of Initialize, and
    /// GenerateStateValues, which runs only after ReadStates has checked the configuration id.
    /// </summary>
    public abstract class StatusDataParser : PacketDescriptionValidator, IXnpStatusDataParser
    {
        protected const string OPERATION_MODE = "OperMode";
        protected const string DEVICE_LOCKED = "DeviceLocked";
        protected const string PTP_SYNCHRONIZATION = "PtpSynch";
        protected const string PTP_MASTER = "PtpMaster";
        protected const string GLOBAL_SYNCHRONIZATION = "GlobalSynch";
        protected const string XNP_MAX_CONNECTIONS = "XnpMaxConnections";
        protected const string CONFIG_ID = "ConfigId";
        protected const string RELAY_STATUS = "Relays";
        protected const string ETHERNET_LINK_STATUS = "EtherLinkPorts";
        protected const string DSI_MASTER_STATUS = "DsiMaster";
        protected const string DIAGNOSTIC_BIT = "DiagBit";
        protected const string DSI_STATUS = "DsiStatus";
        protected const string LOGICAL_FUNCTION_STATUS = "LogicFun";
        /// <summary>
        /// Device-level state definitions whose entities are looked up on the device in the
        /// constructor; per-relay, per-logical-function and per-input-channel entities are added
        /// separately there.
        /// </summary>
        protected static readonly Guid[] StatusDefinitions = new Guid[]
        {
            StatesDefinitionProvider.DeviceConnection.Definition.Id,

            DmsStatesDefinitionProvider.OperatingMode.Definition.Id,
            DmsStatesDefinitionProvider.LockedStatus.Definition.Id,
            DmsStatesDefinitionProvider.PtpSynchronizationStatus.Definition.Id,
            DmsStatesDefinitionProvider.PtpMasterStatus.Definition.Id,
            DmsStatesDefinitionProvider.GlobalSynchronization.Definition.Id,
            DmsStatesDefinitionProvider.XnpMaxConnections.Definition.Id,
            DmsStatesDefinitionProvider.MemoryStatus.Definition.Id,
            DmsStatesDefinitionProvider.AnalogChainStatus.Definition.Id,
            DmsStatesDefinitionProvider.PowerSupplyStatus.Definition.Id,
            DmsStatesDefinitionProvider.TemperatureStatus.Definition.Id,
            DmsStatesDefinitionProvider.DspCpuLoadStatus.Definition.Id,
            DmsStatesDefinitionProvider.RealTimeNetworkStatus.Definition.Id,
            DmsStatesDefinitionProvider.EthernetLinkStatus.LeftPortDefinition.Id,
            DmsStatesDefinitionProvider.EthernetLinkStatus.RightPortDefinition.Id,
            DmsStatesDefinitionProvider.DsiStatus.AlarmBypassDefinition.Id,
            DmsStatesDefinitionProvider.DsiStatus.AlarmResetDefinition.Id,
            DmsStatesDefinitionProvider.DsiStatus.SensorBypassDefinition.Id,
            DmsStatesDefinitionProvider.DsiStatus.SensorBypassResetDefinition.Id,
            DmsStatesDefinitionProvider.DsiStatus.MultiPurposeDefinition.Id,
            DmsStatesDefinitionProvider.DsiStatus.TripMultiplyDefinition.Id,
            DmsStatesDefinitionProvider.DsiMasterStatus.Definition.Id,
            DmsStatesDefinitionProvider.EthernetLeftPortRxQualityStatus.Definition.Id,
            DmsStatesDefinitionProvider.EthernetRightPortRxQualityStatus.Definition.Id,
        };

        /// <summary>
        /// Expected configuration id; each packet's "ConfigId" value must equal it, or ReadStates
        /// throws.
        /// </summary>
        private readonly int _configId;

        /// <summary>
        /// Set only when Initialize finishes without an exception, so a failed Initialize leaves
        /// ReadStates throwing.
        /// </summary>
        private bool _initialized;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(StatusDataParser));

        protected StatusDataParser(IDmsModule device, int configId, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            _configId = configId;

            Device = device ?? throw new ArgumentNullException(nameof(device));

            // Union drops entities that are equal by default equality, which also keeps the
            // dictionary Add below from meeting a duplicate key. Single throws if an active relay
            // or logical function has no entity, or more than one, with the expected status
            // definition.
            var entities = StatusDefinitions.Select(device.GetStateEntity)
                .Union(device.Relays.Where(relay => relay.IsActive).Select(relay => relay.GetStateEntities().Single(e => e.DefinitionId.Equals(DmsStatesDefinitionProvider.RelayStatus.Definition.Id))))
                .Union(device.LogicalFunctions.Where(lf => lf.IsActive).Select(lf => lf.GetStateEntities().Single(e => e.DefinitionId.Equals(DmsStatesDefinitionProvider.LogicalFunctionStatus.Definition.Id))))
                // Sensor Bypass
                .Union(device.InputChannels.Where(inputChannel => inputChannel.IsActive).Select(inputChannel => inputChannel.GetStateEntity(DmsStatesDefinitionProvider.SensorBypassStatus.Definition.Id)));

            StateEntityReference = new Dictionary<ILantariaStateEntity, IDataProviderStateEntityController>();

            entities.ForEach(s =>
            {
                // An entity with no controller is logged and left out of the map, so the map can
                // hold fewer entries than entities were gathered.
                if (dataProviderEntityControllersProvider.TryGetEntityController(s.Identifier, out var entityController))
                {
                    StateEntityReference.Add(s, entityController);
                }
                else
                {
                    _logger.Error("Can't get StateEntityController of " + s.Name);
                }
            });
        }

        protected abstract void CustomInitialize(string packetDescription);

        protected abstract IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> GenerateStateValues(XnpSectionCollection sectionCollection);

        protected IDmsModule Device { get; }

        /// <summary>
        /// This and the three array elements below stay null until Initialize has resolved them.
        /// </summary>
        protected ArrayElement EthernetLinkStatusArrayElement { get; private set; }

        protected ArrayElement DsiStatusArrayElement { get; private set; }

        protected ArrayElement LogicalFunctionArrayElement { get; private set; }

        protected ArrayElement RelayStatusArrayElement { get; private set; }

        /// <summary>
        /// Keys are data-block names; GetBoolValue and GetUintValue look up their identifier here,
        /// so asking for a name not added in Initialize throws KeyNotFoundException.
        /// </summary>
        protected Dictionary<string, ValueElement> ConfigurationMapping { get; private set; }

        /// <summary>
        /// Keys are the entities gathered in the constructor that had a controller;
        /// TryGetRelayIdentifier reads the IsUsed flag of these controllers.
        /// </summary>
        protected Dictionary<ILantariaStateEntity, IDataProviderStateEntityController> StateEntityReference { get; }

        /// <summary>
        /// Only the controllers found at construction are exposed; entities that were logged as
        /// missing have none here.
        /// </summary>
        public IEnumerable<IDataProviderStateEntityController> StateEntityControllers => StateEntityReference.Values;

        /// <summary>
        /// This parser produces no status items, matching ReadStatus, which also returns an empty
        /// sequence.
        /// </summary>
        public IEnumerable<IDataProviderStatusEntityController> StatusEntityControllers => Enumerable.Empty<IDataProviderStatusEntityController>();

        public override void Initialize(string packetDescription)
        {
            // The base initialization runs first; the lookups below all go through Parser.
            base.Initialize(packetDescription);

            try
            {
                // The array elements are resolved before the mapping is built, because the mapping
                // uses their SizeRef and OffsetRef names as keys.
                RelayStatusArrayElement = Parser.GetDataBlockArrayElement("Relays");
                EthernetLinkStatusArrayElement = Parser.GetDataBlockArrayElement("EtherLinkPorts");
                DsiStatusArrayElement = Parser.GetDataBlockArrayElement("DsiStatus");
                LogicalFunctionArrayElement = Parser.GetDataBlockArrayElement("LogicFun");

                // Each key is the same name used for the lookup, and the literals equal the
                // protected constants, so GetUintValue(…, CONFIG_ID) finds the "ConfigId" entry. A
                // collection initializer calls Add, so two array elements sharing a SizeRef or
                // OffsetRef name would throw ArgumentException, which is turned into the
                // FormatException below.
                ConfigurationMapping = new Dictionary<string, ValueElement>
                {
                    { "OperMode", Parser.GetDataBlockValueElement("OperMode")},
                    { "DeviceLocked", Parser.GetDataBlockValueElement("DeviceLocked")},
                    { "PtpSynch", Parser.GetDataBlockValueElement("PtpSynch")},
                    { "PtpMaster", Parser.GetDataBlockValueElement("PtpMaster")},
                    { "GlobalSynch", Parser.GetDataBlockValueElement("GlobalSynch")},
                    { "XnpMaxConnections", Parser.GetDataBlockValueElement("XnpMaxConnections")},
                    { "MemoryStatus", Parser.GetDataBlockValueElement("MemoryStatus")},
                    { "DsiMaster", Parser.GetDataBlockValueElement("DsiMaster")},
                    { "ConfigId", Parser.GetDataBlockValueElement("ConfigId")},
                    { RelayStatusArrayElement.SizeRef, Parser.GetDataBlockValueElement(RelayStatusArrayElement.SizeRef)},
                    { RelayStatusArrayElement.OffsetRef, Parser.GetDataBlockValueElement(RelayStatusArrayElement.OffsetRef)},
                    { EthernetLinkStatusArrayElement.SizeRef, Parser.GetDataBlockValueElement(EthernetLinkStatusArrayElement.SizeRef)},
                    { EthernetLinkStatusArrayElement.OffsetRef, Parser.GetDataBlockValueElement(EthernetLinkStatusArrayElement.OffsetRef)},
                    { DsiStatusArrayElement.SizeRef, Parser.GetDataBlockValueElement(DsiStatusArrayElement.SizeRef)},
                    { DsiStatusArrayElement.OffsetRef, Parser.GetDataBlockValueElement(DsiStatusArrayElement.OffsetRef)},
                    { LogicalFunctionArrayElement.SizeRef, Parser.GetDataBlockValueElement(LogicalFunctionArrayElement.SizeRef)},
                    { LogicalFunctionArrayElement.OffsetRef, Parser.GetDataBlockValueElement(LogicalFunctionArrayElement.OffsetRef)},
                };

                // Runs last, so the subclass can rely on the array elements and
                // ConfigurationMapping already being set.
                CustomInitialize(packetDescription);
            }
            catch (Exception ex)
            {
                // Exceptions that ExceptionHelper marks as unwrappable are rethrown with their
                // stack unchanged; any other failure becomes a FormatException that keeps the
                // cause as InnerException.
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }

                throw new FormatException("Packet description not valid", ex);
            }

            // Reached only when no exception escaped above.
            _initialized = true;
        }

        public IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> ReadStates(XnpSectionCollection sectionCollection)
        {
            // Throws ApplicationException if Initialize has not completed successfully.
            CheckInitialization();

            // The id is read as a four-byte unsigned value from the section and at the offset
            // recorded for "ConfigId".
            var configIdActual = GetUintValue(sectionCollection, CONFIG_ID);

            // The uint and int are both widened to long, so a negative expected id can never
            // match. For example, with 5 expected and 7 in the packet, the call throws, and
            // GenerateStateValues is never reached.
            if (configIdActual != _configId)
            {
                throw new InvalidVersionException($"Configuration Ids is not equals. Expected '{_configId}', actual '{configIdActual}'");
            }

            return GenerateStateValues(sectionCollection);
        }

        public IEnumerable<ILantariaStatusItem> ReadStatus(XnpSectionCollection sectionCollection, DateTime timestamp)
        {
            return Enumerable.Empty<ILantariaStatusItem>();
        }
        #region Internal getters

        /// <summary>
        /// Decodes a link register: 0 is not connected, 1 is connected, and any other value is
        /// Unknown.
        /// </summary>
        public static ILantariaStateValue GetEthernetLinkStatus(uint ethernetLinkStatus)
        {
            return ethernetLinkStatus switch
            {
                0 => DmsStatesDefinitionProvider.EthernetLinkStatus.NotConnected,
                1 => DmsStatesDefinitionProvider.EthernetLinkStatus.Connected,
                _ => DmsStatesDefinitionProvider.EthernetLinkStatus.Unknown,
            };
        }

        /// <summary>
        /// Same 0/1/other pattern: 0 is Off, 1 is On, and anything else is Unknown.
        /// </summary>
        public static ILantariaStateValue GetSensorPowerSupplyStatus(uint sensorPowerSupplyStatus)
        {
            return sensorPowerSupplyStatus switch
            {
                0 => DmsStatesDefinitionProvider.SensorPowerSupplyStatus.Off,
                1 => DmsStatesDefinitionProvider.SensorPowerSupplyStatus.On,
                _ => DmsStatesDefinitionProvider.SensorPowerSupplyStatus.Unknown,
            };
        }

        /// <summary>
        /// 0 is NotOk, 1 is Ok, and every other value is Unknown.
        /// </summary>
        public static ILantariaStateValue GetSensorOkStatus(uint sensorOkStatus)
        {
            return sensorOkStatus switch
            {
                0 => DmsStatesDefinitionProvider.SensorOkStatus.NotOk,
                1 => DmsStatesDefinitionProvider.SensorOkStatus.Ok,
                _ => DmsStatesDefinitionProvider.SensorOkStatus.Unknown,
            };
        }

        /// <summary>
        /// 0 is NotBypassed, 1 is Bypassed, and any larger value is Unknown.
        /// </summary>
        public static ILantariaStateValue GetSensorBypassStatus(uint sensorBypassStatus)
        {
            return sensorBypassStatus switch
            {
                0 => DmsStatesDefinitionProvider.SensorBypassStatus.NotBypassed,
                1 => DmsStatesDefinitionProvider.SensorBypassStatus.Bypassed,
                _ => DmsStatesDefinitionProvider.SensorBypassStatus.Unknown,
            };
        }

        /// <summary>
        /// Finds the element's section in the collection and reads one byte at its offset; any
        /// nonzero byte yields true.
        /// </summary>
        protected bool GetBoolValue(XnpSectionCollection sectionCollection, string identifier)
        {
            var valueElement = ConfigurationMapping[identifier];
            var section = sectionCollection[valueElement.Section];
            return BitConverter.ToBoolean(section.Data, valueElement.DataSizeOffset);
        }

        /// <summary>
        /// Reads four bytes starting at the element's offset, in the machine's byte order as
        /// BitConverter does. An offset with fewer than four bytes left in the section data throws.
        /// </summary>
        protected uint GetUintValue(XnpSectionCollection sectionCollection, string identifier)
        {
            var valueElement = ConfigurationMapping[identifier];
            var section = sectionCollection[valueElement.Section];
            return BitConverter.ToUInt32(section.Data, valueElement.DataSizeOffset);
        }

        /// <summary>
        /// Succeeds only for an active relay with this id whose status entity has a used
        /// controller. Otherwise identifier is null and the result is false. An entity that had no
        /// controller at construction is not in the map, so the indexer throws KeyNotFoundException
        /// for it.
        /// </summary>
        protected bool TryGetRelayIdentifier(int relayId, out ILantariaStateEntityIdentifier identifier)
        {
            ILantariaStateEntity relayStateEntity = Device?.Relays.FirstOrDefault(r => r.IsActive && r.RelayId == relayId)?.GetStateEntity(DmsStatesDefinitionProvider.RelayStatus.Definition.Id);

            if (relayStateEntity != null && StateEntityReference[relayStateEntity].IsUsed)
            {
                identifier = relayStateEntity.Identifier;
                return true;
            }
            else
            {
                identifier = null;
                return false;
            }
        }

        /// <summary>
        /// Only bits 0 to 3 are read, and higher bits are ignored. Bit 0 gates everything else: for
        /// example 6 (binary 0110) has bit 0 clear and returns NotActive, whatever bits 1 and 2
        /// say.
        /// </summary>
        protected static ILantariaStateValue GetDsiStatus(uint dsiStatus)
        {
            var dsiRegister = dsiStatus & 0x00000001;
            var combinedAlarmAndBypassStatus = (dsiStatus >> 1) & 0x00000001;
            var dsiMasterReceivedAlarmAndBypassStatus = (dsiStatus >> 2) & 0x00000001;
            var localContactsAndXnpCommands = (dsiStatus >> 3) & 0x00000001;

            // With bit 0 set, the branches test bits 1, 2 and 3 in order from the most combined
            // case down. For example, 11 (binary 1011) gives bit 1 = 1, bit 2 = 0 and bit 3 = 1,
            // which skips the first two branches and matches the third.
            if (dsiRegister == 1)
            {
                if (combinedAlarmAndBypassStatus == 1 && dsiMasterReceivedAlarmAndBypassStatus == 1 && localContactsAndXnpCommands == 1)
                {
                    return DmsStatesDefinitionProvider.DsiStatus.CombinedStatusDsiMasterReceivedStatusLocalContactsXnpCommands;
                }
                else if (combinedAlarmAndBypassStatus == 1 && dsiMasterReceivedAlarmAndBypassStatus == 1)
                {
                    return DmsStatesDefinitionProvider.DsiStatus.CombinedStatusLocalContactsXnpCommands;
                }
                else if (combinedAlarmAndBypassStatus == 1 && localContactsAndXnpCommands == 1)
                {
                    return DmsStatesDefinitionProvider.DsiStatus.CombinedStatusDsiMasterReceivedStatusLocalContacts;
                }
                else if (combinedAlarmAndBypassStatus == 1)
                {
                    return DmsStatesDefinitionProvider.DsiStatus.CombinedStatusLocalContacts;
                }
                else if (dsiMasterReceivedAlarmAndBypassStatus == 1 && localContactsAndXnpCommands == 1)
                {
                    return DmsStatesDefinitionProvider.DsiStatus.CombinedStatusDsiMasterReceivedStatusXnpCommands;
                }
                else if (dsiMasterReceivedAlarmAndBypassStatus == 1)
                {
                    return DmsStatesDefinitionProvider.DsiStatus.CombinedStatusXnpCommands;
                }
                else if (localContactsAndXnpCommands == 1)
                {
                    return DmsStatesDefinitionProvider.DsiStatus.CombinedStatusDsiMasterReceivedStatus;
                }
                else
                {
                    return DmsStatesDefinitionProvider.DsiStatus.CombinedStatus;
                }
            }
            else
            {
                return DmsStatesDefinitionProvider.DsiStatus.NotActive;
            }
        }

        /// <summary>
        /// 0 is NotActivated, 1 is Activated, and all other values are Unknown.
        /// </summary>
        protected static ILantariaStateValue GetLogicalFunctionStatus(uint logicalFunctionStatus)
        {
            return logicalFunctionStatus switch
            {
                0 => DmsStatesDefinitionProvider.LogicalFunctionStatus.NotActivated,
                1 => DmsStatesDefinitionProvider.LogicalFunctionStatus.Activated,
                _ => DmsStatesDefinitionProvider.LogicalFunctionStatus.Unknown,
            };
        }

        /// <summary>
        /// Values 0 to 7 each map to a distinct state: odd values give the Activated variants, 2,
        /// 3, 6 and 7 the Ne variants, and 4 to 7 the Latched ones. Any value of 8 or more is
        /// Unknown.
        /// </summary>
        protected static ILantariaStateValue GetRelayStatus(uint relayStatus)
        {
            return relayStatus switch
            {
                0 => DmsStatesDefinitionProvider.RelayStatus.NotActivatedNdeNotLatched,
                1 => DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeNotLatched,
                2 => DmsStatesDefinitionProvider.RelayStatus.NotActivatedNeNotLatched,
                3 => DmsStatesDefinitionProvider.RelayStatus.ActivatedNeNotLatched,
                4 => DmsStatesDefinitionProvider.RelayStatus.NotActivatedNdeLatched,
                5 => DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeLatched,
                6 => DmsStatesDefinitionProvider.RelayStatus.NotActivatedNeLatched,
                7 => DmsStatesDefinitionProvider.RelayStatus.ActivatedNeLatched,
                _ => DmsStatesDefinitionProvider.RelayStatus.Unknown,
            };
        }
        #endregion

        /// <summary>
        /// Guards ReadStates so that it never reads ConfigurationMapping before Initialize has
        /// filled it.
        /// </summary>
        private void CheckInitialization()
        {
            if (!_initialized)
            {
                throw new ApplicationException($"The {nameof(StatusDataParser)} is not initialized.");
            }
        }
    }
}
