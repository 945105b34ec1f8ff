/*
 * Turns XnP status packets from an XMSI module into pairs of state entity identifier and state
 * value, one pair per status the configuration actually uses. The constructor links each XMSI
 * port's status entity to its data-provider controller in StateEntityReference. CustomInitialize
 * then resolves the fieldbus-link and ProfiSafe status arrays and registers their size and offset
 * references in ConfigurationMapping. GenerateStateValues relies on those fields and mappings, so
 * it must run after CustomInitialize. It reads device-wide values, a diagnostic bit mask and
 * several word arrays from the section collection. The Try*Identifier helpers decide which array
 * entries are emitted, and the Get*Status helpers map raw numbers to state values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Dms.Xnp;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.States;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
	/// <summary>
	///     Parses the XnP status data from the XMSI and applies the parsed status to the configuration.
	/// </summary>
	public class XmsiStatusDataParser : StatusDataParser
	{
		#region Constants

		/// <summary>
		/// Data block array element name for the ProfiSafe port status array, passed to
		/// Parser.GetDataBlockArrayElement in CustomInitialize.
		/// </summary>
		private const string PROFI_SAFE_PORT_OK = "ProfiSafeOk";
		/// <summary>
		/// Data block array element name for the fieldbus port link status array, resolved the same
		/// way as the ProfiSafe array.
		/// </summary>
		private const string FBUS_PORT_LINK_STATUS = "FbusPorts";

		#endregion

		#region Fields

		/// <summary>
		/// Used by the constructor to report port state entities that have no matching
		/// data-provider controller.
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Dms.Driver.XmsiXnpParser");

		/// <summary>
		/// Both array elements are null until CustomInitialize runs; GenerateStateValues
		/// dereferences them to look up their offset and size references.
		/// </summary>
		private ArrayElement _profiSafePortOkArrayElement;
		private ArrayElement _fbusPortLinkStatusArrayElement;

		#endregion

		#region Properties

		#region StatusDataParser Members

		/// <inheritdoc />
		public sealed override string Name
		{
			// Also used as the prefix of the constructor's error log message, so a change here
			// changes that log text.
			get { return "XMSI"; }
		}

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		///     Initializes a new instance of the <see cref="XmsiStatusDataParser" /> class.
		/// </summary>
		/// <param name="xmsiModule">The XMSI module.</param>
		/// <param name="configId">The configuration ID.</param>
		/// <param name="dataProviderEntityControllersProvider">The data provider entity controllers provider.</param>
		public XmsiStatusDataParser(DmsXmsiModule xmsiModule, int configId,
			IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(xmsiModule, configId
			, dataProviderEntityControllersProvider)
		{
			// Each XMSI port contributes exactly one state entity: Profibus ports give their
			// ProfiSafePortOk entity, and every other port type gives its FieldbusPortLinkStatus
			// entity. Single throws InvalidOperationException if a port has no such entity or more
			// than one, which aborts construction.
			foreach (ILantariaStateEntity stateEntity in
				xmsiModule.CommunicationInterfaces.OfType<DmsXmsiPort>().Select(port =>
				{
					if (port.Type.Equals(DmsConfigurationNodeTypeProvider.DmsXmsiProfibusPort))
					{
						return port.StateEntities.Single(s =>
							s.DefinitionId.Equals(DmsStatesDefinitionProvider.ProfiSafePortOk.Definition.Id));
					}
					return port.StateEntities.Single(s =>
						s.DefinitionId.Equals(DmsStatesDefinitionProvider.FieldbusPortLinkStatus.Definition.Id));
				}))
			{
				IDataProviderStateEntityController handler;
				// Only entities with a controller are registered in StateEntityReference; the rest
				// are logged and skipped, so the parser still builds when a controller is missing.
				if (dataProviderEntityControllersProvider.TryGetEntityController(stateEntity.Identifier, out handler))
				{
					// The continue skips the error log for entities that were registered
					// successfully.
					StateEntityReference.Add(stateEntity, handler);
					continue;
				}
				_logger.Error(Name + " :Handler for state entity with identifier " + stateEntity.Name + " not found", Array.Empty<object>());
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// The array index read from the packet is used as the PortId, so element 2 of the
		/// ProfiSafe array maps to the Profibus port whose PortId is 2. The method returns false
		/// when no Profibus port has that id or when that port's entity is not in use.
		/// </summary>
		private bool TryGetProfiSafePortOkIdentifier(int portId, out ILantariaStateEntityIdentifier identifier)
		{
			DmsXmsiPort port = ((DmsXmsiModule)Device).CommunicationInterfaces.
                OfType<DmsXmsiProfibusPort>().FirstOrDefault(p => p.PortId == portId);
			if (port != null)
			{
				// IsUsed gates output, so unused entities produce no tuple even though their array
				// slot is still read.
				if (StateEntityReference[port.GetStateEntity(DmsStatesDefinitionProvider.ProfiSafePortOk.Definition.Id)]
					.IsUsed)
				{
					identifier = port.GetStateEntity(DmsStatesDefinitionProvider.ProfiSafePortOk.Definition.Id).Identifier;
					return true;
				}
			}
			identifier = null;
			return false;
		}

		/// <summary>
		/// Only DmsXmsiModbusPort instances are searched, and the array index is matched against
		/// PortId as in the ProfiSafe lookup. An index with no matching Modbus port, or with an
		/// unused entity, yields false and null.
		/// </summary>
		private bool TryGetFieldbusPortLinkStatusIdentifier(int portId, out ILantariaStateEntityIdentifier identifier)
		{
			DmsXmsiPort port = ((DmsXmsiModule)Device).CommunicationInterfaces.OfType<DmsXmsiModbusPort>()
                .FirstOrDefault(p => p.PortId == portId);
			if (port != null)
			{
				if (
					StateEntityReference[port.GetStateEntity(DmsStatesDefinitionProvider.FieldbusPortLinkStatus.Definition.Id)]
						.IsUsed)
				{
					identifier = port.GetStateEntity(DmsStatesDefinitionProvider.FieldbusPortLinkStatus.Definition.Id).Identifier;
					return true;
				}
			}
			identifier = null;
			return false;
		}

		/// <summary>
		/// Only active logical functions are considered, and the array index is treated as the
		/// FunctionId. The null-conditional on Device makes a missing device give a null function
		/// and therefore false.
		/// </summary>
		private bool TryGetLogicalFunctionIdentifier(int logicalFunctionId, out ILantariaStateEntityIdentifier identifier)
		{
			DmsLogicalFunction logicalFunction = Device?.LogicalFunctions.FirstOrDefault(c =>
				c.IsActive && c.FunctionId == logicalFunctionId);

			if (logicalFunction != null && StateEntityReference[
				logicalFunction.GetStateEntity(DmsStatesDefinitionProvider.LogicalFunctionStatus.Definition.Id)].IsUsed)
			{
				identifier = logicalFunction.GetStateEntity(DmsStatesDefinitionProvider.LogicalFunctionStatus.Definition.Id)
					.Identifier;
				return true;
			}
			identifier = null;
			return false;
		}

		/// <summary>
		/// Raw value 0 maps to Error and 1 to NoError; any other value, for example 2 or
		/// 0xFFFFFFFF, maps to Unknown.
		/// </summary>
		private static ILantariaStateValue GetProfiSafePortOk(uint status)
		{
			switch (status)
			{
				case 0:
				{
					return DmsStatesDefinitionProvider.ProfiSafePortOk.Error;
				}

				case 1:
				{
					return DmsStatesDefinitionProvider.ProfiSafePortOk.NoError;
				}

				default:
				{
					return DmsStatesDefinitionProvider.ProfiSafePortOk.Unknown;
				}
			}
		}

		/// <inheritdoc />
		protected override void CustomInitialize(string packetDescription)
		{
			// Each array element carries a SizeRef (element count) and an OffsetRef (start
			// position). Mapping both to their value elements lets GenerateStateValues find the
			// section and byte offset where those two numbers are stored.
			_profiSafePortOkArrayElement = Parser.GetDataBlockArrayElement(PROFI_SAFE_PORT_OK);
			_fbusPortLinkStatusArrayElement = Parser.GetDataBlockArrayElement(FBUS_PORT_LINK_STATUS);
			ConfigurationMapping.Add(_profiSafePortOkArrayElement.SizeRef,
				Parser.GetDataBlockValueElement(_profiSafePortOkArrayElement.SizeRef));
			ConfigurationMapping.Add(_profiSafePortOkArrayElement.OffsetRef,
				Parser.GetDataBlockValueElement(_profiSafePortOkArrayElement.OffsetRef));
			ConfigurationMapping.Add(_fbusPortLinkStatusArrayElement.SizeRef,
				Parser.GetDataBlockValueElement(_fbusPortLinkStatusArrayElement.SizeRef));
			ConfigurationMapping.Add(_fbusPortLinkStatusArrayElement.OffsetRef,
				Parser.GetDataBlockValueElement(_fbusPortLinkStatusArrayElement.OffsetRef));
		}

		/// <inheritdoc />
		protected override IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> GenerateStateValues
			(XnpSectionCollection sectionCollection)
		{
			// Collects every emitted pair in the order the checks below run. It stays empty only
			// if no entity is used and every array has zero elements.
			List<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> returnValue =
				new List<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>>();


			// Known mode codes are 0 to 3 and 6 to 9. Codes 4 and 5, and anything above 9, all map
			// to OperatingMode.Unknown.
			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id)]
				.IsUsed)
			{
				// GetUintValue and the OPERATION_MODE key are inherited from StatusDataParser.
				var mode = GetUintValue(sectionCollection, OPERATION_MODE);
				switch (mode)
				{
					case 0:
						returnValue.Add(
							new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
								Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id).Identifier,
								DmsStatesDefinitionProvider.OperatingMode.Post));
						break;
					case 1:
						returnValue.Add(
							new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
								Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id).Identifier,
								DmsStatesDefinitionProvider.OperatingMode.Initialization));
						break;
					case 2:
						returnValue.Add(
							new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
								Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id).Identifier,
								DmsStatesDefinitionProvider.OperatingMode.Operational));
						break;
					case 3:
						returnValue.Add(
							new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
								Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id).Identifier,
								DmsStatesDefinitionProvider.OperatingMode.SelfTest));
						break;
					case 6:
						returnValue.Add(
							new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
								Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id).Identifier,
								DmsStatesDefinitionProvider.OperatingMode.FailSafe));
						break;
					case 7:
						returnValue.Add(
							new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
								Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id).Identifier,
								DmsStatesDefinitionProvider.OperatingMode.Fail));
						break;
					case 8:
						returnValue.Add(
							new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
								Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id).Identifier,
								DmsStatesDefinitionProvider.OperatingMode.Programming));
						break;
					case 9:
						returnValue.Add(
							new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
								Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id).Identifier,
								DmsStatesDefinitionProvider.OperatingMode.Stabilization));
						break;
					default:
						returnValue.Add(
							new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
								Device.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id).Identifier,
								DmsStatesDefinitionProvider.OperatingMode.Unknown));
						break;
				}
			}

			// Each boolean status below follows the same pattern: read a flag only when its entity
			// is used, then choose one of two state values.
			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.LockedStatus.Definition.Id)].IsUsed)
			{
				var isLocked = GetBoolValue(sectionCollection, DEVICE_LOCKED);
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.LockedStatus.Definition.Id).Identifier,
						(isLocked
							? DmsStatesDefinitionProvider.LockedStatus.Locked
							: DmsStatesDefinitionProvider.LockedStatus.Unlocked)));
			}

			if (StateEntityReference[Device
				.GetStateEntity(DmsStatesDefinitionProvider.PtpSynchronizationStatus.Definition.Id)].IsUsed)
			{
				var ptpSynchronized = GetBoolValue(sectionCollection, PTP_SYNCHRONIZATION);
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.PtpSynchronizationStatus.Definition.Id).Identifier,
						(ptpSynchronized
							? DmsStatesDefinitionProvider.PtpSynchronizationStatus.Synchronized
							: DmsStatesDefinitionProvider.PtpSynchronizationStatus.NotSynchronized)));
			}
			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.PtpMasterStatus.Definition.Id)]
				.IsUsed)
			{
				var ptpMaster = GetBoolValue(sectionCollection, PTP_MASTER);
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.PtpMasterStatus.Definition.Id).Identifier,
						(ptpMaster ? DmsStatesDefinitionProvider.PtpMasterStatus.Master : DmsStatesDefinitionProvider.PtpMasterStatus.NotMaster)));
			}
			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.GlobalSynchronization.Definition.Id)]
				.IsUsed)
			{
				var isSynchronized = GetBoolValue(sectionCollection, GLOBAL_SYNCHRONIZATION);
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.GlobalSynchronization.Definition.Id).Identifier,
						(isSynchronized
							? DmsStatesDefinitionProvider.GlobalSynchronization.Synchronized
							: DmsStatesDefinitionProvider.GlobalSynchronization.NotSynchronized)));
			}

			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.XnpMaxConnections.Definition.Id)]
				.IsUsed)
			{
				var maxConnectionReached = GetBoolValue(sectionCollection, XNP_MAX_CONNECTIONS);
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.XnpMaxConnections.Definition.Id).Identifier,
						(maxConnectionReached
							? DmsStatesDefinitionProvider.XnpMaxConnections.Reached
							: DmsStatesDefinitionProvider.XnpMaxConnections.NotReached)));
			}

			// The diagnostic word is read unconditionally, because several entities share it. Each
			// bit set means Ok. For example, 45 (binary 101101) gives Memory Ok (1), AnalogChain
			// NotOk (2), PowerSupply Ok (4), Temperature Ok (8), DspCpuLoad NotOk (16),
			// RealTimeNetwork Ok (32), and both Ethernet RX quality statuses NotOk (64, 128).
			var systemErrorStatus = GetUintValue(sectionCollection, DIAGNOSTIC_BIT);

			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.MemoryStatus.Definition.Id)]
				.IsUsed)
			{
				// Bit 0 (mask 1) reports memory status.
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.MemoryStatus.Definition.Id).Identifier,
						((systemErrorStatus & 1) == 1
							? DmsStatesDefinitionProvider.MemoryStatus.Ok
							: DmsStatesDefinitionProvider.MemoryStatus.NotOk)));
			}

			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.AnalogChainStatus.Definition.Id)]
				.IsUsed)
			{
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.AnalogChainStatus.Definition.Id).Identifier,
						((systemErrorStatus & 2) == 2
							? DmsStatesDefinitionProvider.AnalogChainStatus.Ok
							: DmsStatesDefinitionProvider.AnalogChainStatus.NotOk)));
			}

			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.PowerSupplyStatus.Definition.Id)]
				.IsUsed)
			{
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.PowerSupplyStatus.Definition.Id).Identifier,
						((systemErrorStatus & 4) == 4
							? DmsStatesDefinitionProvider.PowerSupplyStatus.Ok
							: DmsStatesDefinitionProvider.PowerSupplyStatus.NotOk)));
			}

			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.TemperatureStatus.Definition.Id)]
				.IsUsed)
			{
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.TemperatureStatus.Definition.Id).Identifier,
						((systemErrorStatus & 8) == 8
							? DmsStatesDefinitionProvider.TemperatureStatus.Ok
							: DmsStatesDefinitionProvider.TemperatureStatus.NotOk)));
			}

			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.DspCpuLoadStatus.Definition.Id)]
				.IsUsed)
			{
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.DspCpuLoadStatus.Definition.Id).Identifier,
						((systemErrorStatus & 16) == 16
							? DmsStatesDefinitionProvider.DspCpuLoadStatus.Ok
							: DmsStatesDefinitionProvider.DspCpuLoadStatus.NotOk)));
			}

			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.RealTimeNetworkStatus.Definition.Id)]
				.IsUsed)
			{
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.RealTimeNetworkStatus.Definition.Id).Identifier,
						((systemErrorStatus & 32) == 32
							? DmsStatesDefinitionProvider.RealTimeNetworkStatus.Ok
							: DmsStatesDefinitionProvider.RealTimeNetworkStatus.NotOk)));
			}

			if (StateEntityReference[Device
				.GetStateEntity(DmsStatesDefinitionProvider.EthernetLeftPortRxQualityStatus.Definition.Id)].IsUsed)
			{
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetLeftPortRxQualityStatus.Definition.Id)
							.Identifier,
						((systemErrorStatus & 64) == 64
							? DmsStatesDefinitionProvider.EthernetLeftPortRxQualityStatus.Ok
							: DmsStatesDefinitionProvider.EthernetLeftPortRxQualityStatus.NotOk)));
			}

			if (StateEntityReference[Device
				.GetStateEntity(DmsStatesDefinitionProvider.EthernetRightPortRxQualityStatus.Definition.Id)].IsUsed)
			{
				returnValue.Add(
					new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetRightPortRxQualityStatus.Definition.Id)
							.Identifier,
						((systemErrorStatus & 128) == 128
							? DmsStatesDefinitionProvider.EthernetRightPortRxQualityStatus.Ok
							: DmsStatesDefinitionProvider.EthernetRightPortRxQualityStatus.NotOk)));
			}

			// Update relay states
			int currentOffset;
			// Every array below is decoded the same way. The OffsetRef value counts 32-bit words
			// and is multiplied by 4 to get a byte offset. The SizeRef value is the element count.
			// The elements are consecutive 4-byte unsigned values read with BitConverter in the
			// machine's byte order. For example, an offset of 10 and a size of 3 read bytes 40, 44
			// and 48.
			uint numberOfElements;
			ValueElement offsetRefDef = ConfigurationMapping[RelayStatusArrayElement.OffsetRef];
			ValueElement sizeRefDef = ConfigurationMapping[RelayStatusArrayElement.SizeRef];
			currentOffset = (int) BitConverter.ToUInt32(sectionCollection[offsetRefDef.Section].Data,
				offsetRefDef.DataSizeOffset)*4;
			numberOfElements =
				BitConverter.ToUInt32(sectionCollection[sizeRefDef.Section].Data, sizeRefDef.DataSizeOffset);

			// Elements are read from the data of the section that holds the OffsetRef value.
			// BitConverter.ToUInt32 throws if fewer than four bytes remain after currentOffset.
			for (int i = 0; i < numberOfElements; i++)
			{
				uint relayStatus =
					BitConverter.ToUInt32(
						sectionCollection[ConfigurationMapping[RelayStatusArrayElement.OffsetRef].Section].Data,
						currentOffset);
				// The offset advances for every element, even when that element produces no tuple,
				// so later indexes stay aligned with their slots.
				currentOffset += 4;

				ILantariaStateEntityIdentifier relayId;
				// The relay index is the array position; TryGetRelayIdentifier and GetRelayStatus
				// come from the base class.
				if (TryGetRelayIdentifier(i, out relayId))
				{
					returnValue.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(relayId,
						GetRelayStatus(relayStatus)
						));
				}
			}

			// Update XMSI Ethernet port states.
			offsetRefDef = ConfigurationMapping[EthernetLinkStatusArrayElement.OffsetRef];
			sizeRefDef = ConfigurationMapping[EthernetLinkStatusArrayElement.SizeRef];
			// The Ethernet link array uses the same word-offset and count decoding as the relay
			// array.
			currentOffset = (int) BitConverter.ToUInt32(sectionCollection[offsetRefDef.Section].Data,
				offsetRefDef.DataSizeOffset)*4;
			numberOfElements =
				BitConverter.ToUInt32(sectionCollection[sizeRefDef.Section].Data, sizeRefDef.DataSizeOffset);

			for (int i = 0; i < numberOfElements; i++)
			{
				uint ethernetStatus =
					BitConverter.ToUInt32(
						sectionCollection[ConfigurationMapping[EthernetLinkStatusArrayElement.OffsetRef].Section].Data,
						currentOffset);
				currentOffset += 4;

				// Only positions 0 (left port) and 1 (right port) are mapped; any further elements
				// are read and then discarded.
				if (i == 0 &&
				    StateEntityReference[
						    Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetLinkStatus.LeftPortDefinition.Id)]
					    .IsUsed)
				{
					returnValue.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetLinkStatus.LeftPortDefinition.Id).Identifier,
						GetEthernetLinkStatus(ethernetStatus)
					));
				}
				else if (i == 1 &&
				         StateEntityReference[
						         Device.GetStateEntity(DmsStatesDefinitionProvider.EthernetLinkStatus.RightPortDefinition.Id)]
					         .IsUsed)
				{
					returnValue.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider
							.EthernetLinkStatus.RightPortDefinition.Id).Identifier,
						GetEthernetLinkStatus(ethernetStatus)
					));
				}
			}

			// Update DSI status.
			offsetRefDef = ConfigurationMapping[DsiStatusArrayElement.OffsetRef];
			sizeRefDef = ConfigurationMapping[DsiStatusArrayElement.SizeRef];
			// The DSI status array uses the same word-offset and count decoding.
			currentOffset = (int) BitConverter.ToUInt32(sectionCollection[offsetRefDef.Section].Data,
				offsetRefDef.DataSizeOffset)*4;
			numberOfElements =
				BitConverter.ToUInt32(sectionCollection[sizeRefDef.Section].Data, sizeRefDef.DataSizeOffset);

			for (int i = 0; i < numberOfElements; i++)
			{
				uint dsiStatus =
					BitConverter.ToUInt32(
						sectionCollection[ConfigurationMapping[DsiStatusArrayElement.OffsetRef].Section].Data, currentOffset);
				currentOffset += 4;

				// Positions 0 to 3 map to TripMultiply, AlarmBypass, AlarmReset and MultiPurpose,
				// in that order; positions from 4 up are ignored.
				if (i == 0 &&
				    StateEntityReference[
						    Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.TripMultiplyDefinition.Id)].IsUsed)
				{
					returnValue.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.TripMultiplyDefinition.Id).Identifier,
						GetDsiStatus(dsiStatus)
					));
				}
				else if (i == 1 &&
				         StateEntityReference[
						         Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmBypassDefinition.Id)]
					         .IsUsed)
				{
					returnValue.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmBypassDefinition.Id).Identifier,
						GetDsiStatus(dsiStatus)
					));
				}
				else if (i == 2 &&
				         StateEntityReference[
						         Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmResetDefinition.Id)]
					         .IsUsed)
				{
					returnValue.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmResetDefinition.Id).Identifier,
						GetDsiStatus(dsiStatus)
					));
				}
				else if (i == 3 &&
				         StateEntityReference[
						         Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.MultiPurposeDefinition.Id)]
					         .IsUsed)
				{
					returnValue.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						Device.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.MultiPurposeDefinition.Id).Identifier,
						GetDsiStatus(dsiStatus)
					));
				}
			}

			// A true master flag maps to Master and false maps to Slave.
			if (StateEntityReference[Device.GetStateEntity(DmsStatesDefinitionProvider.DsiMasterStatus.Definition.Id)]
				.IsUsed)
			{
				bool isMaster = GetBoolValue(sectionCollection, DSI_MASTER_STATUS);
				returnValue.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
					Device.GetStateEntity(DmsStatesDefinitionProvider.DsiMasterStatus.Definition.Id).Identifier,
					(isMaster
						? DmsStatesDefinitionProvider.DsiMasterStatus.Master
						: DmsStatesDefinitionProvider.DsiMasterStatus.Slave)
				));
			}

			// Update logical function states
			offsetRefDef = ConfigurationMapping[LogicalFunctionArrayElement.OffsetRef];
			sizeRefDef = ConfigurationMapping[LogicalFunctionArrayElement.SizeRef];
			// The logical function array uses the same decoding; position i is matched to an
			// active function whose FunctionId is i.
			currentOffset = (int) BitConverter.ToUInt32(sectionCollection[offsetRefDef.Section].Data,
				offsetRefDef.DataSizeOffset)*4;
			numberOfElements =
				BitConverter.ToUInt32(sectionCollection[sizeRefDef.Section].Data, sizeRefDef.DataSizeOffset);

			for (int i = 0; i < numberOfElements; i++)
			{
				uint logicalFunctionStatus =
					BitConverter.ToUInt32(
						sectionCollection[ConfigurationMapping[LogicalFunctionArrayElement.OffsetRef].Section].Data,
						currentOffset);
				currentOffset += 4;

				ILantariaStateEntityIdentifier logicalFunctionStateEntityId;
				if (TryGetLogicalFunctionIdentifier(i, out logicalFunctionStateEntityId))
				{
					returnValue.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(logicalFunctionStateEntityId,
						GetLogicalFunctionStatus(logicalFunctionStatus)
						));
				}
			}

			// Update XMSI fieldbus port states.
			offsetRefDef = ConfigurationMapping[_fbusPortLinkStatusArrayElement.OffsetRef];
			sizeRefDef = ConfigurationMapping[_fbusPortLinkStatusArrayElement.SizeRef];
			// The fieldbus link array is located through the mappings added in CustomInitialize,
			// so calling this method before CustomInitialize would leave
			// _fbusPortLinkStatusArrayElement null.
			currentOffset =
				(int)
					BitConverter.ToUInt32(sectionCollection[offsetRefDef.Section].Data, offsetRefDef.DataSizeOffset) * 4;
			numberOfElements =
				BitConverter.ToUInt32(sectionCollection[sizeRefDef.Section].Data, sizeRefDef.DataSizeOffset);

			for (int i = 0; i < numberOfElements; i++)
			{
				uint fieldbusLinkStatus = BitConverter.ToUInt32(
					sectionCollection[ConfigurationMapping[_fbusPortLinkStatusArrayElement.OffsetRef].Section].Data, currentOffset);
				currentOffset += 4;
				ILantariaStateEntityIdentifier fieldbusPortLinkStatusStateEntityId;

				// Position i is matched to the Modbus port whose PortId is i.
				if (TryGetFieldbusPortLinkStatusIdentifier(i, out fieldbusPortLinkStatusStateEntityId))
				{
					returnValue.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						fieldbusPortLinkStatusStateEntityId,
						GetFieldbusPortLinkStatus(fieldbusLinkStatus)
					));
				}
			}

			// Update XMSI profi-safe port statuses.
			offsetRefDef = ConfigurationMapping[_profiSafePortOkArrayElement.OffsetRef];
			sizeRefDef = ConfigurationMapping[_profiSafePortOkArrayElement.SizeRef];
			// The ProfiSafe array comes last, is decoded the same way, and position i is matched
			// to the Profibus port with PortId i.
			currentOffset =
				(int) BitConverter.ToUInt32(sectionCollection[offsetRefDef.Section].Data, offsetRefDef.DataSizeOffset) * 4;
			numberOfElements =
				BitConverter.ToUInt32(sectionCollection[sizeRefDef.Section].Data, sizeRefDef.DataSizeOffset);

			for (int i = 0; i < numberOfElements; i++)
			{
				uint profiSafePortOk = BitConverter.ToUInt32(
					sectionCollection[ConfigurationMapping[_profiSafePortOkArrayElement.OffsetRef].Section].Data, currentOffset);
				currentOffset += 4;

				ILantariaStateEntityIdentifier profiSafePortOkStateEntityId;
				if (TryGetProfiSafePortOkIdentifier(i, out profiSafePortOkStateEntityId))
				{
					returnValue.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(
						profiSafePortOkStateEntityId,
						GetProfiSafePortOk(profiSafePortOk)
					));
				}
			}
			
			// The list is returned as an IEnumerable and is built eagerly, so all packet reads and
			// any exceptions happen before the caller iterates.
			return returnValue;
		}

		/// <summary>
		/// Extracts a <see cref="ILantariaStateValue"/> from the specified status parameter of the XMSI FBus port link XnP status object.
		/// </summary>
		/// <param name="status">The status.</param>
		/// <returns><see cref="ILantariaStateValue"/>.</returns>
		public static ILantariaStateValue GetFieldbusPortLinkStatus(uint status)
		{
			// Codes 0 to 6 map to Linked, NotLinked, NegotiatingLink, NoPlcDetected,
			// NetXNotResponding, SlotConfigurationMismatch and FParametersMismatch; for example, 3
			// gives NoPlcDetected. Any code above 6 gives Unknown.
			switch (status)
			{
				case 0:
				{
					return DmsStatesDefinitionProvider.FieldbusPortLinkStatus.Linked;
				}
				case 1:
				{
					return DmsStatesDefinitionProvider.FieldbusPortLinkStatus.NotLinked;
				}
				case 2:
				{
					return DmsStatesDefinitionProvider.FieldbusPortLinkStatus.NegotiatingLink;
				}
				case 3:
				{
					return DmsStatesDefinitionProvider.FieldbusPortLinkStatus.NoPlcDetected;
				}
				case 4:
				{
					return DmsStatesDefinitionProvider.FieldbusPortLinkStatus.NetXNotResponding;
				}
				case 5:
				{
					return DmsStatesDefinitionProvider.FieldbusPortLinkStatus.SlotConfigurationMismatch;
				}
				case 6:
				{
					return DmsStatesDefinitionProvider.FieldbusPortLinkStatus.FParametersMismatch;
				}
				default:
				{
					return DmsStatesDefinitionProvider.FieldbusPortLinkStatus.Unknown;
				}
			}
		}

		#endregion
	}
}
