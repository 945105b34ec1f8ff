/*
 * Decodes an Xnp status packet from a DMS Xtran module into pairs of state-entity identifier and
 * state value, and emits only states whose entity is flagged as used. The constructor links the
 * sensor OK, sensor bypass and sensor power-supply state entities of active input channels to
 * their controllers in the inherited StateEntityReference lookup. CustomInitialize locates the
 * three sensor arrays in the parser's data block and records the value elements for their sizes
 * and offsets in ConfigurationMapping. It must run before GenerateStateValues, which reads those
 * mapping entries together with the inherited relay, Ethernet link, DSI and logical function array
 * elements. GenerateStateValues first reads scalar device fields and then walks each array,
 * sending every entry to a fixed state entity according to its index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.States;
using ch.AlraBex.Lantaria.Common.Driver;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    /// <summary>
    /// Extends the inherited status decoding with three per-input sensor arrays and with the Xtran
    /// mapping from logical-function array index to function id.
    /// </summary>
    public class XtranStatusDataParser : StatusDataParser
    {
        /// <summary>
        /// One logger shared by every instance; in this class only the constructor uses it, to
        /// report state entities that have no controller.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("XtranStatusDataParser");

        /// <summary>
        /// Layout descriptors for the sensor arrays, assigned in CustomInitialize. Their SizeRef
        /// and OffsetRef serve as keys into ConfigurationMapping when GenerateStateValues reads the
        /// arrays.
        /// </summary>
        private ArrayElement _sensorOkArrayElement;
        private ArrayElement _sensorBypassArrayElement;
        private ArrayElement _sensorPowerSupplyArrayElement;

        /// <summary>
        /// Data block names passed to Parser.GetDataBlockArrayElement to locate the three sensor
        /// arrays in the packet layout.
        /// </summary>
        protected const string SENSOR_POWER_SUPPLY_STATUS = "SPS";
        protected const string SENSOR_OK_STATUS = "SensorOk";
        protected const string SENSOR_BYPASS_STATUS = "SensorBypass";

        /// <summary>
        /// Fixed name, used as the prefix of this class's log messages; sealing it keeps subclasses
        /// from changing it.
        /// </summary>
        public sealed override string Name
        {
            get { return "XtranStatusDataParser"; }
        }

        /// <summary>
        /// Registers the sensor state entities of every active input channel, so that the IsUsed
        /// checks in GenerateStateValues can find a controller for them.
        /// </summary>
        public XtranStatusDataParser(DmsXtranModule moduleConfiguration, int configId,
            IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(moduleConfiguration,
            configId, dataProviderEntityControllersProvider)
        {
            // Yields exactly three entities per active channel, in the order OK, bypass, power
            // supply; with two active channels this gives six. Single throws
            // InvalidOperationException when a channel has none or more than one entity for one of
            // these definitions, so construction fails for that configuration. Inactive channels
            // add nothing.
            var inputChannels = moduleConfiguration.InputChannels.Where(i => i.IsActive)
                .SelectMany(inputChannel => new[]
                {
                    inputChannel.StateEntities.Single(s =>
                        s.DefinitionId.Equals(DmsStatesDefinitionProvider.SensorOkStatus.Definition.Id)),
                    inputChannel.StateEntities.Single(s =>
                        s.DefinitionId.Equals(DmsStatesDefinitionProvider.SensorBypassStatus.Definition.Id)),
                    inputChannel.StateEntities.Single(s => s.DefinitionId.Equals(DmsStatesDefinitionProvider
                        .SensorPowerSupplyStatus.Definition.Id))
                });
            
            // Each entity is paired with its controller so that later StateEntityReference[entity]
            // lookups can report IsUsed.
            foreach (var inputChannel in inputChannels)
            {
                // Controllers are looked up by the entity's Identifier. When the lookup fails, the
                // entity gets no reference and only an error is logged, so construction continues.
                if (dataProviderEntityControllersProvider.TryGetEntityController(inputChannel.Identifier, out var e))
                {
                    StateEntityReference.Add(inputChannel, e);
                }
                else
                {
                    _logger.Error(Name + " - unable to add reference for state entity " + inputChannel.Name);
                }
            }
        }

        /// <summary>
        /// Maps an index in the logical-function status array to the identifier of the matching
        /// status entity. Indices 0 and 1 map to DmsXtranAdvancedLogicalFunction.FunctionIds[0] and
        /// [1], and indices 2 to 5 map to DmsXtranBasicLogicalFunction.FunctionIds[0] to [3]; for
        /// example, index 4 resolves to basic id [2]. It returns false for an unmapped index, a
        /// null Device, no active function with that id, a missing status entity, or an entity that
        /// is not used.
        /// </summary>
        private bool TryGetLogicalFunctionIdentifier(int logicalFunctionArrayId, out ILantariaStateEntityIdentifier identifier)
        {
            int correspondingFunctionId;
            switch (logicalFunctionArrayId)
            {
                case 0:
                    correspondingFunctionId = DmsXtranAdvancedLogicalFunction.FunctionIds[0];
                    break;
                case 1:
                    correspondingFunctionId =
                        DmsXtranAdvancedLogicalFunction.FunctionIds[1];
                    break;
                case 2:
                    correspondingFunctionId =
                        DmsXtranBasicLogicalFunction.FunctionIds[0];
                    break;
                case 3:
                    correspondingFunctionId =
                        DmsXtranBasicLogicalFunction.FunctionIds[1];
                    break;
                case 4:
                    correspondingFunctionId =
                        DmsXtranBasicLogicalFunction.FunctionIds[2];
                    break;
                case 5:
                    correspondingFunctionId =
                        DmsXtranBasicLogicalFunction.FunctionIds[3];
                    break;
                // Any index other than 0 to 5 has no function, so the caller skips that array
                // entry without emitting a state.
                default:
                    identifier = null;
                    return false;
            }

            // Only active logical functions are considered, and the first one with the id wins. A
            // null Device makes both this value and lfStatus null.
            var logicalFunction = Device?.LogicalFunctions.FirstOrDefault(
                c => c.IsActive && c.FunctionId == correspondingFunctionId);
            var lfStatus = logicalFunction?.GetStateEntity(DmsStatesDefinitionProvider.LogicalFunctionStatus
                .Definition.Id);
            
            // The IsUsed check happens here, so the caller adds the state as soon as this method
            // returns true.
            if (lfStatus != null && StateEntityReference[lfStatus].IsUsed)
            {
                identifier = lfStatus.Identifier;
                return true;
            }

            identifier = null;
            return false;
        }
        
        /// <summary>
        /// Resolves the three sensor arrays from the parser layout and stores six entries in
        /// ConfigurationMapping. For each array, SizeRef maps to the element holding its entry
        /// count and OffsetRef maps to the element holding its start position. GenerateStateValues
        /// reads the Section and DataSizeOffset of those elements; it would fail if this had not
        /// run first.
        /// </summary>
        protected override void CustomInitialize(string packetDescription)
        {
            _sensorPowerSupplyArrayElement = Parser.GetDataBlockArrayElement(SENSOR_POWER_SUPPLY_STATUS);
            _sensorOkArrayElement = Parser.GetDataBlockArrayElement(SENSOR_OK_STATUS);
            _sensorBypassArrayElement = Parser.GetDataBlockArrayElement(SENSOR_BYPASS_STATUS);
            // Keys are the references stored on the array descriptors, and values are the matching
            // value elements fetched from the parser by those same references.
            ConfigurationMapping.Add(_sensorOkArrayElement.SizeRef, Parser.GetDataBlockValueElement(_sensorOkArrayElement.SizeRef));
            ConfigurationMapping.Add(_sensorOkArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_sensorOkArrayElement.OffsetRef));
            ConfigurationMapping.Add(_sensorBypassArrayElement.SizeRef, Parser.GetDataBlockValueElement(_sensorBypassArrayElement.SizeRef));
            ConfigurationMapping.Add(_sensorBypassArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_sensorBypassArrayElement.OffsetRef));
            ConfigurationMapping.Add(_sensorPowerSupplyArrayElement.SizeRef, Parser.GetDataBlockValueElement(_sensorPowerSupplyArrayElement.SizeRef));
            ConfigurationMapping.Add(_sensorPowerSupplyArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_sensorPowerSupplyArrayElement.OffsetRef));
        }
    
        /// <summary>
        /// Builds the state list in a fixed order: scalar device states, the bits of one shared
        /// status word, then the relay, Ethernet link, DSI, logical function, sensor power supply,
        /// sensor OK and sensor bypass arrays. Every array is read the same way. The offset element
        /// gives a start in 32-bit words, which is multiplied by 4 to get a byte index. The size
        /// element gives the entry count. Each entry is a 4-byte UInt32 read with BitConverter, so
        /// it uses the machine's byte order.
        /// </summary>
        protected override IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> GenerateStateValues(XnpSectionCollection sectionCollection)
        {
            
            var states = new List<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>>();
            // m is null when Device is not a DmsXtranModule. The sensor array loops reach channels
            // only through m?., so in that case they emit nothing.
            var m = Device as DmsXtranModule;
            
            // Each scalar state is read from the packet and emitted only when the device's entity
            // for that definition is used. The entity is fetched by definition id for the check
            // and again for its identifier.
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id)].IsUsed)
            {
                // Codes 0 to 9 each map to a named operating mode, and any other value maps to
                // Unknown. For example, 2 gives Operational and 12 gives Unknown.
                var mode = GetUintValue(sectionCollection, OPERATION_MODE);
                ILantariaStateValue value;
                switch (mode)
                {
                    case 0:
                        value = DmsStatesDefinitionProvider.OperatingMode.Post;
                        break;
                    case 1:
                        value = DmsStatesDefinitionProvider.OperatingMode.Initialization;
                        break;
                    case 2:
                        value = DmsStatesDefinitionProvider.OperatingMode.Operational;
                        break;
                    case 3:
                        value = DmsStatesDefinitionProvider.OperatingMode.SelfTest;
                        break;
                    case 4:
                        value = DmsStatesDefinitionProvider.OperatingMode.Record;
                        break;
                    case 5:
                        value = DmsStatesDefinitionProvider.OperatingMode.Slowroll;
                        break;
                    case 6:
                        value = DmsStatesDefinitionProvider.OperatingMode.FailSafe;
                        break;
                    case 7:
                        value = DmsStatesDefinitionProvider.OperatingMode.Fail;
                        break;
                    case 8:
                        value = DmsStatesDefinitionProvider.OperatingMode.Programming;
                        break;
                    case 9:
                        value = DmsStatesDefinitionProvider.OperatingMode.Stabilization;
                        break;
                    default:
                        value = DmsStatesDefinitionProvider.OperatingMode.Unknown;
                        break;
                }

                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id).Identifier, value));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.LockedStatus.Definition.Id)].IsUsed)
            {
                // True maps to Locked and false to Unlocked.
                var isLocked = GetBoolValue(sectionCollection, DEVICE_LOCKED);
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.LockedStatus.Definition.Id).Identifier, isLocked ? DmsStatesDefinitionProvider.LockedStatus.Locked : DmsStatesDefinitionProvider.LockedStatus.Unlocked));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.PtpSynchronizationStatus.Definition.Id)].IsUsed)
            {
                // True maps to Synchronized and false to NotSynchronized.
                var isPtpSynchronized = GetBoolValue(sectionCollection, PTP_SYNCHRONIZATION);
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.PtpSynchronizationStatus.Definition.Id).Identifier, isPtpSynchronized ? DmsStatesDefinitionProvider.PtpSynchronizationStatus.Synchronized : DmsStatesDefinitionProvider.PtpSynchronizationStatus.NotSynchronized));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.PtpMasterStatus.Definition.Id)].IsUsed)
            {
                // True maps to Master and false to NotMaster.
                var isMaster = GetBoolValue(sectionCollection, PTP_MASTER);
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.PtpMasterStatus.Definition.Id).Identifier, isMaster ? DmsStatesDefinitionProvider.PtpMasterStatus.Master : DmsStatesDefinitionProvider.PtpMasterStatus.NotMaster));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.GlobalSynchronization.Definition.Id)].IsUsed)
            {
                // True maps to Synchronized and false to NotSynchronized.
                var isGloballySynchronized = GetBoolValue(sectionCollection, GLOBAL_SYNCHRONIZATION);
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.GlobalSynchronization.Definition.Id).Identifier, isGloballySynchronized ? DmsStatesDefinitionProvider.GlobalSynchronization.Synchronized : DmsStatesDefinitionProvider.GlobalSynchronization.NotSynchronized));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.XnpMaxConnections.Definition.Id)].IsUsed)
            {
                // This field is read as a flag: true maps to Reached and false to NotReached.
                var maxConnections = GetBoolValue(sectionCollection, XNP_MAX_CONNECTIONS);
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.XnpMaxConnections.Definition.Id).Identifier, maxConnections ? DmsStatesDefinitionProvider.XnpMaxConnections.Reached : DmsStatesDefinitionProvider.XnpMaxConnections.NotReached));
            }
            // Read unconditionally because eight states share this word, each testing one bit.
            // From 0x01 to 0x80 the bits are memory, analog chain, power supply, temperature, DSP
            // CPU load, real-time network, left-port RX quality and right-port RX quality, and a
            // set bit means Ok. For example, 0x05 gives memory Ok, analog chain NotOk and power
            // supply Ok.
            var networkStatus = GetUintValue(sectionCollection, ETHERNET_LINK_STATUS);
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.MemoryStatus.Definition.Id)].IsUsed)
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.MemoryStatus.Definition.Id).Identifier, (networkStatus & 0x01) == 0x01 ? DmsStatesDefinitionProvider.MemoryStatus.Ok : DmsStatesDefinitionProvider.MemoryStatus.NotOk));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.AnalogChainStatus.Definition.Id)].IsUsed)
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.AnalogChainStatus.Definition.Id).Identifier, (networkStatus & 0x02) == 0x02 ? DmsStatesDefinitionProvider.AnalogChainStatus.Ok : DmsStatesDefinitionProvider.AnalogChainStatus.NotOk));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.PowerSupplyStatus.Definition.Id)].IsUsed)
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.PowerSupplyStatus.Definition.Id).Identifier, (networkStatus & 0x04) == 0x04 ? DmsStatesDefinitionProvider.PowerSupplyStatus.Ok : DmsStatesDefinitionProvider.PowerSupplyStatus.NotOk));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.TemperatureStatus.Definition.Id)].IsUsed)
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.TemperatureStatus.Definition.Id).Identifier, (networkStatus & 0x08) == 0x08 ? DmsStatesDefinitionProvider.TemperatureStatus.Ok : DmsStatesDefinitionProvider.TemperatureStatus.NotOk));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.DspCpuLoadStatus.Definition.Id)].IsUsed)
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.DspCpuLoadStatus.Definition.Id).Identifier, (networkStatus & 0x10) == 0x10 ? DmsStatesDefinitionProvider.DspCpuLoadStatus.Ok : DmsStatesDefinitionProvider.DspCpuLoadStatus.NotOk));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.RealTimeNetworkStatus.Definition.Id)].IsUsed)
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.RealTimeNetworkStatus.Definition.Id).Identifier, (networkStatus & 0x20) == 0x20 ? DmsStatesDefinitionProvider.RealTimeNetworkStatus.Ok : DmsStatesDefinitionProvider.RealTimeNetworkStatus.NotOk));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetLeftPortRxQualityStatus.Definition.Id)].IsUsed)
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetLeftPortRxQualityStatus.Definition.Id).Identifier, (networkStatus & 0x40) == 0x40 ? DmsStatesDefinitionProvider.EthernetLeftPortRxQualityStatus.Ok : DmsStatesDefinitionProvider.EthernetLeftPortRxQualityStatus.NotOk));
            }
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetRightPortRxQualityStatus.Definition.Id)].IsUsed)
            {
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetRightPortRxQualityStatus.Definition.Id).Identifier, (networkStatus & 0x80) == 0x80 ? DmsStatesDefinitionProvider.EthernetRightPortRxQualityStatus.Ok : DmsStatesDefinitionProvider.EthernetRightPortRxQualityStatus.NotOk));
            }
            
            // Relay array: the offset and size elements may sit in different sections, so each is
            // read from its own section. For example, an offset value of 10 gives byte 40, and a
            // size of 3 reads bytes 40 to 51.
            var relayStatusOffsetElement = ConfigurationMapping[RelayStatusArrayElement.OffsetRef];
            var relayStatusSizeElement = ConfigurationMapping[RelayStatusArrayElement.SizeRef];
            var relayOffset = (int)(BitConverter.ToUInt32(sectionCollection[relayStatusOffsetElement.Section].Data, relayStatusOffsetElement.DataSizeOffset)*4);
            var relaySize = BitConverter.ToUInt32(sectionCollection[relayStatusSizeElement.Section].Data, relayStatusSizeElement.DataSizeOffset);
            for (var i=0; i< relaySize ;i++)
            {
                // Entries are read from the section that holds the offset element, starting at the
                // byte position computed above.
                var relayStatus = BitConverter.ToUInt32(sectionCollection[ConfigurationMapping[RelayStatusArrayElement.OffsetRef].Section].Data, relayOffset );
                // The position advances before the identifier check, so entries without an
                // identifier are skipped while later entries stay aligned.
                relayOffset += 4;

                // TryGetRelayIdentifier is inherited and decides both the target entity and
                // whether this index produces a state at all.
                if (TryGetRelayIdentifier(i, out var identifier))
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(identifier, GetRelayStatus(relayStatus)));
                }
            }

            // Ethernet link array, located and read the same way as the relay array.
            var ethernetLinkStatusOffsetElement = ConfigurationMapping[EthernetLinkStatusArrayElement.OffsetRef];
            var ethernetLinkStatusSizeElement = ConfigurationMapping[EthernetLinkStatusArrayElement.SizeRef];
            var ethernetLinkStatusOffset = (int)(BitConverter.ToUInt32(sectionCollection[ethernetLinkStatusOffsetElement.Section].Data, ethernetLinkStatusOffsetElement.DataSizeOffset)*4);
            var ethernetLinkStatusSize = BitConverter.ToUInt32(sectionCollection[ethernetLinkStatusSizeElement.Section].Data, ethernetLinkStatusSizeElement.DataSizeOffset);
            for (var i=0; i< ethernetLinkStatusSize ;i++)
            {
                var ethernetLinkStatus = BitConverter.ToUInt32(sectionCollection[ConfigurationMapping[EthernetLinkStatusArrayElement.OffsetRef].Section].Data, ethernetLinkStatusOffset );
                ethernetLinkStatusOffset += 4;

                // Entry 0 feeds the left port and entry 1 the right port, each only if used.
                // Entries from index 2 on are read but produce nothing.
                if (i == 0 && StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetLinkStatus.LeftPortDefinition.Id)].IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetLinkStatus.LeftPortDefinition.Id).Identifier, GetEthernetLinkStatus(ethernetLinkStatus)));
                }
                else if (i == 1 && StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetLinkStatus.RightPortDefinition.Id)].IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetLinkStatus.RightPortDefinition.Id).Identifier, GetEthernetLinkStatus(ethernetLinkStatus)));
                }
            }

            // DSI array, located and read the same way. Entries 0 to 3 feed trip multiply, alarm
            // bypass, alarm reset and multi-purpose, and later entries are ignored.
            var dsiStatusOffsetElement = ConfigurationMapping[DsiStatusArrayElement.OffsetRef];
            var dsiStatusSizeElement = ConfigurationMapping[DsiStatusArrayElement.SizeRef];
            var dsiStatusOffset = (int)(BitConverter.ToUInt32(sectionCollection[dsiStatusOffsetElement.Section].Data, dsiStatusOffsetElement.DataSizeOffset)*4);
            var dsiStatusSize = BitConverter.ToUInt32(sectionCollection[dsiStatusSizeElement.Section].Data, dsiStatusSizeElement.DataSizeOffset);
            for (var i = 0; i < dsiStatusSize; i++)
            {
                var dsiStatus = BitConverter.ToUInt32(sectionCollection[ConfigurationMapping[DsiStatusArrayElement.OffsetRef].Section].Data, dsiStatusOffset);
                dsiStatusOffset += 4;
                if (i == 0 && StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.TripMultiplyDefinition.Id)].IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.TripMultiplyDefinition.Id).Identifier, GetDsiStatus(dsiStatus)));
                }
                else if (i == 1 && StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmBypassDefinition.Id)].IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmBypassDefinition.Id).Identifier, GetDsiStatus(dsiStatus)));
                }
                else if (i == 2 && StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmResetDefinition.Id)].IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmResetDefinition.Id).Identifier, GetDsiStatus(dsiStatus)));
                }
                else if (i == 3 && StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.MultiPurposeDefinition.Id)].IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.MultiPurposeDefinition.Id).Identifier, GetDsiStatus(dsiStatus)));
                }
            }

            // Scalar flag: true maps to Master and false to Slave.
            if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.DsiMasterStatus.Definition.Id)].IsUsed)
            {
                var isDsiMaster = GetBoolValue(sectionCollection, DSI_MASTER_STATUS);
                states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(Device.GetStateEntity(DmsStatesDefinitionProvider.DsiMasterStatus.Definition.Id).Identifier, isDsiMaster ? DmsStatesDefinitionProvider.DsiMasterStatus.Master : DmsStatesDefinitionProvider.DsiMasterStatus.Slave));
            }

            // Logical-function array. TryGetLogicalFunctionIdentifier already checks IsUsed and
            // the index range, so the loop only reads, advances and adds.
            var logicalFunctionOffsetElement = ConfigurationMapping[LogicalFunctionArrayElement.OffsetRef];
            var logicalFunctionSizeElement = ConfigurationMapping[LogicalFunctionArrayElement.SizeRef];
            var logicalFunctionOffset = (int)(BitConverter.ToUInt32(sectionCollection[logicalFunctionOffsetElement.Section].Data, logicalFunctionOffsetElement.DataSizeOffset)*4);
            var logicalFunctionSize = BitConverter.ToUInt32(sectionCollection[logicalFunctionSizeElement.Section].Data, logicalFunctionSizeElement.DataSizeOffset);
            for (var i = 0; i < logicalFunctionSize; i++)
            {
                var logicalFunctionStatus = BitConverter.ToUInt32(sectionCollection[ConfigurationMapping[LogicalFunctionArrayElement.OffsetRef].Section].Data, logicalFunctionOffset);
                logicalFunctionOffset += 4;

                if (TryGetLogicalFunctionIdentifier(i, out var identifier))
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(identifier,GetLogicalFunctionStatus(logicalFunctionStatus)));
                }
            }
            
            // Sensor power-supply array, read the same way. Entry 0 goes to the active dynamic
            // channel with InputId Channel1, entry 1 to the one with Channel2, and entry 2 to the
            // first active auxiliary channel, each only if that entity exists and is used.
            var sensorPowerSupplyStatusOffsetElement = ConfigurationMapping[_sensorPowerSupplyArrayElement.OffsetRef];
            var sensorPowerSupplyStatusSizeElement = ConfigurationMapping[_sensorPowerSupplyArrayElement.SizeRef];
            var sensorPowerSupplyOffset = (int)(BitConverter.ToUInt32(sectionCollection[sensorPowerSupplyStatusOffsetElement.Section].Data, sensorPowerSupplyStatusOffsetElement.DataSizeOffset)*4);
            var sensorPowerSupplySize = BitConverter.ToUInt32(sectionCollection[sensorPowerSupplyStatusSizeElement.Section].Data, sensorPowerSupplyStatusSizeElement.DataSizeOffset);

            for (var i = 0; i < sensorPowerSupplySize; i++)
            {
                var sensorPowerSupplyStatus = BitConverter.ToUInt32(sectionCollection[ConfigurationMapping[_sensorPowerSupplyArrayElement.OffsetRef].Section].Data, sensorPowerSupplyOffset);
                sensorPowerSupplyOffset += 4;
                // The three channel entities are looked up again on every iteration; a missing
                // channel or a null m leaves the variable null, and that entry is then skipped.
                var dynRearEntity =
                    m?.InputChannels.OfType<DmsXtranDynamicInputChannel>()
                        .FirstOrDefault(c => c.IsActive && c.InputId == DmsXtranDynamicInputId.Channel1)?.GetStateEntity(
                            DmsStatesDefinitionProvider.SensorPowerSupplyStatus.Definition.Id);
                var dynFrontEntity =
                    m?.InputChannels.OfType<DmsXtranDynamicInputChannel>()
                        .FirstOrDefault(c => c.IsActive && c.InputId == DmsXtranDynamicInputId.Channel2)?.GetStateEntity(
                            DmsStatesDefinitionProvider.SensorPowerSupplyStatus.Definition.Id);
                var auxEntity = m?.InputChannels.OfType<DmsXtranAuxiliaryInputChannel>()
                    .FirstOrDefault(c => c.IsActive)?.GetStateEntity(
                        DmsStatesDefinitionProvider.SensorPowerSupplyStatus.Definition.Id);
                if (i == 0 && dynRearEntity != null && StateEntityReference[dynRearEntity].IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(dynRearEntity.Identifier,
                        GetSensorPowerSupplyStatus(sensorPowerSupplyStatus)));
                }
                else if (i == 1 && dynFrontEntity != null && StateEntityReference[dynFrontEntity].IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(dynFrontEntity.Identifier,
                        GetSensorPowerSupplyStatus(sensorPowerSupplyStatus)));
                }
                else if (i == 2 && auxEntity != null && StateEntityReference[auxEntity].IsUsed)
                {
                    states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(auxEntity.Identifier,
                        GetSensorPowerSupplyStatus(sensorPowerSupplyStatus)));
                }
            }

            // Sensor OK array, read the same way. Entry 0 goes to the active Channel1 dynamic
            // input, entry 1 to Channel2 and entry 2 to the first active auxiliary input. Here a
            // state is added whenever the channel exists, with no IsUsed check.
            var sensorOkStatusOffsetElement = ConfigurationMapping[_sensorOkArrayElement.OffsetRef];
            var sensorOkStatusSizeElement = ConfigurationMapping[_sensorOkArrayElement.SizeRef];
            var sensorOkOffset = (int)(BitConverter.ToUInt32(sectionCollection[sensorOkStatusOffsetElement.Section].Data, sensorOkStatusOffsetElement.DataSizeOffset)*4);
            var sensorOkSize = BitConverter.ToUInt32(sectionCollection[sensorOkStatusSizeElement.Section].Data, sensorOkStatusSizeElement.DataSizeOffset);

            for (var i = 0; i < sensorOkSize; i++)
            {
                var sensorOkStatus = BitConverter.ToUInt32(sectionCollection[ConfigurationMapping[_sensorOkArrayElement.OffsetRef].Section].Data, sensorOkOffset);
                sensorOkOffset += 4;
                if (i == 0)
                {
                    var dynFrontEntity =
                        m?.InputChannels.OfType<DmsXtranDynamicInputChannel>()
                            .FirstOrDefault(c => c.IsActive && c.InputId == DmsXtranDynamicInputId.Channel1);
                    // If no active Channel1 input exists, nothing is added for entry 0, and the
                    // later index checks cannot match either.
                    if (dynFrontEntity != null)
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                            dynFrontEntity.GetStateEntity(DmsStatesDefinitionProvider.SensorOkStatus.Definition.Id)
                                .Identifier, GetSensorOkStatus(sensorOkStatus)));
                        // Ends handling of this entry; the position has already advanced for the
                        // next one.
                        continue;
                    }
                }

                if (i == 1)
                {
                    var dynRearEntity =
                        m?.InputChannels.OfType<DmsXtranDynamicInputChannel>()
                            .FirstOrDefault(c => c.IsActive && c.InputId == DmsXtranDynamicInputId.Channel2);
                    if (dynRearEntity != null)
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                            dynRearEntity.GetStateEntity(DmsStatesDefinitionProvider.SensorOkStatus.Definition.Id)
                                .Identifier, GetSensorOkStatus(sensorOkStatus)));
                        continue;
                    }
                }

                // Entries from index 3 on match no branch and are read but produce nothing.
                if (i == 2)
                {
                    var auxEntity = m?.InputChannels.OfType<DmsXtranAuxiliaryInputChannel>()
                        .FirstOrDefault(c => c.IsActive);
                    if (auxEntity != null)
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                            auxEntity.GetStateEntity(DmsStatesDefinitionProvider.SensorOkStatus.Definition.Id).Identifier,
                            GetSensorOkStatus(sensorOkStatus)));
                    }
                }
            }

            // Sensor bypass array, with the same index-to-channel mapping as the sensor OK array
            // and likewise no IsUsed check.
            var sensorBypassStatusOffsetElement = ConfigurationMapping[_sensorBypassArrayElement.OffsetRef];
            var sensorBypassStatusSizeElement = ConfigurationMapping[_sensorBypassArrayElement.SizeRef];
            var sensorBypassOffset = (int)(BitConverter.ToUInt32(sectionCollection[sensorBypassStatusOffsetElement.Section].Data, sensorBypassStatusOffsetElement.DataSizeOffset)*4);
            var sensorBypassSize = BitConverter.ToUInt32(sectionCollection[sensorBypassStatusSizeElement.Section].Data, sensorBypassStatusSizeElement.DataSizeOffset);
            
            for (var i = 0; i < sensorBypassSize; i++)
            {
                var sensorBypassStatus = BitConverter.ToUInt32(sectionCollection[ConfigurationMapping[_sensorBypassArrayElement.OffsetRef].Section].Data, sensorBypassOffset);
                sensorBypassOffset += 4;
                if (i == 0)
                {
                    var dynFrontEntity =
                        m?.InputChannels.OfType<DmsXtranDynamicInputChannel>()
                            .FirstOrDefault(c => c.IsActive && c.InputId == DmsXtranDynamicInputId.Channel1);
                    if (dynFrontEntity != null)
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                            dynFrontEntity
                                .GetStateEntity(DmsStatesDefinitionProvider.SensorBypassStatus.Definition.Id).Identifier,
                            GetSensorBypassStatus(sensorBypassStatus)));
                        // Ends handling of this entry; the position has already advanced for the
                        // next one.
                        continue;
                    }
                }

                if (i == 1)
                {
                    var dynRearEntity =
                        m?.InputChannels.OfType<DmsXtranDynamicInputChannel>()
                            .FirstOrDefault(c => c.IsActive && c.InputId == DmsXtranDynamicInputId.Channel2);
                    if (dynRearEntity != null)
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                            dynRearEntity
                                .GetStateEntity(DmsStatesDefinitionProvider.SensorBypassStatus.Definition.Id).Identifier,
                            GetSensorBypassStatus(sensorBypassStatus)));
                        continue;
                    }
                }

                if (i == 2)
                {
                    var auxEntity = m?.InputChannels.OfType<DmsXtranAuxiliaryInputChannel>()
                        .FirstOrDefault(c => c.IsActive);
                    if (auxEntity != null)
                    {
                        states.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
                            auxEntity.GetStateEntity(DmsStatesDefinitionProvider.SensorBypassStatus.Definition.Id)
                                .Identifier, GetSensorBypassStatus(sensorBypassStatus)));
                    }
                }
            }

            // The list may be empty when no scalar entity is used and every array has size zero or
            // no mapped target.
            return states;
        }
    }
}
