/*
 * Turns the event block of a packet from an MPC4G2 device into system-generated event items. The
 * constructor registers the controllers of active event entities that have a wire code, keyed by
 * configuration node and code. It also maps channel ids 1 to 6 to the device's input channels.
 * Initialize must run before Read, because it resolves the timestamp, event id and argument arrays
 * named in the packet description. Read walks those parallel arrays, converts each device time and
 * hands the code and its 12 argument bytes to TryGenerateEventItem, which dispatches to one
 * TryCreate method per code. Most of those methods first ask IsUsed whether the event's controller
 * is in use, and return false otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Driver;
using ch.AlraBex.Lantaria.Validation;
using ch.AlraBex.Lantaria.Vm600.Events;
using ch.AlraBex.Lantaria.Vm600.Extension;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

using BaseResources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Base;

namespace ch.AlraBex.Lantaria.Xnp.Mpc4g2.MainService
{
    /// <summary>
    /// The <see cref="EventDataParser"/> class is responsible for parsing event data received from a MPC4G2 device.
    /// </summary>
    internal class EventDataParser : PacketDescriptionValidator, IXnpEventsDataParser
    {
        #region Event Constants

        /// <summary>
        /// Display name for this parser, taken from the localized resources.
        /// </summary>
        public override string Name { get; } = Resources.EventDataParser;

        /// <summary>
        /// A zero code marks an unused slot, and TryGenerateEventItem drops it without logging.
        /// </summary>
        private const uint EMPTY_EVENT = 0;
        /// <summary>
        /// Codes found in the event id array of a packet. The upper 16 bits group them into the six
        /// blocks below. Each code is also the inner key of the controller lookup that IsUsed
        /// performs.
        /// </summary>
        private const uint CHANNEL_ALARM_SEVERITY_CHANGED = 0x00010001;
        private const uint CHANNEL_FIRST_OUT_ALARM = 0x00010002;
        private const uint CHANNEL_FIRST_OUT_DANGER = 0x00010003;
        private const uint CHANNEL_SENSOR_OK = 0x00010004;

        private const uint BIST_FAILURE = 0x00020001;
        private const uint POST_FAILURE = 0x00020002;
        private const uint CHANNEL_AC_INPUT_OUT_OF_SCALE = 0x00020003;
        private const uint CHANNEL_DC_INPUT_OUT_OF_SCALE = 0x00020004;
        private const uint CHANNEL_TACHO_EXCESSIVE_SPEED = 0x00020005;
        private const uint PROTECTION_TEST_START = 0x00020006;
        private const uint PROTECTION_TEST_PASSED = 0x00020007;
        private const uint PROTECTION_TEST_FAILED = 0x00020008;

        private const uint APPLICATION_STARTED = 0x00030001;
        private const uint IOC_READY_STATUS = 0x00030002;
        private const uint MODE_CHANGE = 0x00030003;
        private const uint CHANNEL_SENSOR_POWER_SUPPLY = 0x00030004;
        private const uint RELAY_ENERGIZED_STATUS = 0x00030005;
        private const uint COMMON_FAULT_RELAY = 0x00030006;

        private const uint CONFIGURATION_CHANGED = 0x00040001;
        private const uint FIRMWARE_CHANGED = 0x00040002;
        private const uint FORCED_RESET = 0x00040003;
        private const uint ALARM_BYPASS = 0x00040004;
        private const uint FW_EXCEPTION = 0x00040005;
        private const uint MAXIMUM_CONNECTIONS = 0x00040006;
        private const uint NEW_PAIRING = 0x00040007;
        private const uint UN_PAIRING = 0x00040008;
        private const uint SENSOR_BYPASS = 0x00040009;
        private const uint CONFIG_SIGNED = 0x0004000A;
        private const uint GLOBAL_SYNCH = 0x0004000B;

        /// <summary>
        /// For these eight codes, TryGenerateEventItem passes the received code itself to
        /// TryCreateDsiEvent as the IsUsed key.
        /// </summary>
        private const uint HW_DSI_AR = 0x00050001;
        private const uint HW_DSI_DB = 0x00050002;
        private const uint HW_DSI_TM = 0x00050003;
        private const uint SW_DSI_AR = 0x00050004;
        private const uint SW_DSI_DB = 0x00050005;
        private const uint SW_DSI_TM = 0x00050006;
        private const uint SW_DSI_SB = 0x00050007;
        private const uint DSI_STATUS_CHANGED = 0x00050008;

        private const uint CM_ALARM = 0x00060001;
        private const uint CM_OP_MODE_STATUS = 0x00060002;
        private const uint CM_NEW_FW = 0x00060003;
        private const uint CM_NEW_CONFIG = 0x00060004;

        private static readonly Logger _logger = LoggerProvider.GetLogger("EventDataParser");
        /// <summary>
        /// Translates event definition Guids into wire codes. The constructor uses this table both
        /// to filter entities and to pick the inner dictionary key. RelayEnergizedStatus is taken
        /// from the Vm600 definitions and all other entries from the Mpc4g2 ones.
        /// </summary>
        private static readonly Dictionary<Guid, uint> _eventDefinitions = new()
        {
            { Mpc4g2EventDefinitionsProvider.SeverityChanged.Id, CHANNEL_ALARM_SEVERITY_CHANGED },
            { Mpc4g2EventDefinitionsProvider.FirstOutAlarm.Id, CHANNEL_FIRST_OUT_ALARM },
            { Mpc4g2EventDefinitionsProvider.FirstOutDanger.Id, CHANNEL_FIRST_OUT_DANGER },
            { Mpc4g2EventDefinitionsProvider.SensorOk.Id, CHANNEL_SENSOR_OK },

            { Mpc4g2EventDefinitionsProvider.BistFailure.Id, BIST_FAILURE },
            { Mpc4g2EventDefinitionsProvider.PostFailure.Id, POST_FAILURE },
            { Mpc4g2EventDefinitionsProvider.AcInputOutOfScale.Id, CHANNEL_AC_INPUT_OUT_OF_SCALE },
            { Mpc4g2EventDefinitionsProvider.DcInputOutOfScale.Id, CHANNEL_DC_INPUT_OUT_OF_SCALE },
            { Mpc4g2EventDefinitionsProvider.TachoExcessiveSpeed.Id, CHANNEL_TACHO_EXCESSIVE_SPEED },
            { Mpc4g2EventDefinitionsProvider.ProtectionTestStart.Id, PROTECTION_TEST_START },
            { Mpc4g2EventDefinitionsProvider.ProtectionTestPassed.Id, PROTECTION_TEST_PASSED },
            { Mpc4g2EventDefinitionsProvider.ProtectionTestFailed.Id, PROTECTION_TEST_FAILED },

            { Mpc4g2EventDefinitionsProvider.ApplicationStarted.Id, APPLICATION_STARTED },
            { Mpc4g2EventDefinitionsProvider.IocReadyStatus.Id, IOC_READY_STATUS },
            { Mpc4g2EventDefinitionsProvider.OperatingModeChange.Id, MODE_CHANGE },
            { Mpc4g2EventDefinitionsProvider.SensorPowerSupply.Id, CHANNEL_SENSOR_POWER_SUPPLY },
            { Vm600EventDefinitionsProvider.RelayEnergizedStatus.Id, RELAY_ENERGIZED_STATUS },
            { Mpc4g2EventDefinitionsProvider.CommonFaultRelay.Id, COMMON_FAULT_RELAY },

            { Mpc4g2EventDefinitionsProvider.ConfigurationChanged.Id, CONFIGURATION_CHANGED },
            { Mpc4g2EventDefinitionsProvider.FirmwareChanged.Id, FIRMWARE_CHANGED },
            { Mpc4g2EventDefinitionsProvider.ForcedReset.Id, FORCED_RESET },
            { Mpc4g2EventDefinitionsProvider.AlarmBypass.Id, ALARM_BYPASS },
            { Mpc4g2EventDefinitionsProvider.FwException.Id, FW_EXCEPTION },
            { Mpc4g2EventDefinitionsProvider.MaximumConnections.Id, MAXIMUM_CONNECTIONS },
            { Mpc4g2EventDefinitionsProvider.NewPairing.Id, NEW_PAIRING },
            { Mpc4g2EventDefinitionsProvider.UnPairing.Id, UN_PAIRING },
            { Mpc4g2EventDefinitionsProvider.SensorBypass.Id, SENSOR_BYPASS },
            { Mpc4g2EventDefinitionsProvider.ConfigSigned.Id, CONFIG_SIGNED },
            { Mpc4g2EventDefinitionsProvider.GlobalSynch.Id, GLOBAL_SYNCH },

            { Mpc4g2EventDefinitionsProvider.HwDsiAr.Id, HW_DSI_AR },
            { Mpc4g2EventDefinitionsProvider.HwDsiDb.Id, HW_DSI_DB },
            { Mpc4g2EventDefinitionsProvider.HwDsiTm.Id, HW_DSI_TM },
            { Mpc4g2EventDefinitionsProvider.SwDsiAr.Id, SW_DSI_AR },
            { Mpc4g2EventDefinitionsProvider.SwDsiDb.Id, SW_DSI_DB },
            { Mpc4g2EventDefinitionsProvider.SwDsiTm.Id, SW_DSI_TM },
            { Mpc4g2EventDefinitionsProvider.SwDsiSb.Id, SW_DSI_SB },
            { Mpc4g2EventDefinitionsProvider.DsiStatusChanged.Id, DSI_STATUS_CHANGED },

            { Mpc4g2EventDefinitionsProvider.CmAlarm.Id, CM_ALARM },
            { Mpc4g2EventDefinitionsProvider.CmOpModeStatus.Id, CM_OP_MODE_STATUS },
            { Mpc4g2EventDefinitionsProvider.CmNewFirmware.Id, CM_NEW_FW },
            { Mpc4g2EventDefinitionsProvider.CmNewConfig.Id, CM_NEW_CONFIG },
        };

        /// <summary>
        /// Names of the data-block arrays that Initialize looks up in the packet description.
        /// </summary>
        protected const string TIMESTAMP_S = "TimestampsS";
        protected const string TIMESTAMP_NS = "TimestampsNs";
        private const string EVENT_IDS = "EventIds";
        protected const string ARGUMENTS_ARRAY = "ArgumentsArray";
        /// <summary>
        /// Composite format strings for resource keys. The failure byte is inserted as a decimal
        /// number, so 7 gives EventDataParser_BISTFailure7.
        /// </summary>
        private const string BIST_FAILURE_PREFIX = "EventDataParser_BISTFailure{0}";
        private const string POST_FAILURE_PREFIX = "EventDataParser_POSTFailure{0}";

        /// <summary>
        /// Bytes of argument data per event. Read copies exactly this many bytes from the arguments
        /// array and then advances by the same amount.
        /// </summary>
        private const int ARGUMENT_ARRAY_SIZE = 12;

        /// <summary>
        /// The outer key is the configuration node id (device, channel or relay) and the inner key
        /// is the wire code. It is filled once in the constructor and only read afterwards.
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<uint, IEventEntityController>> _eventEntityControllerByReferenceByConfigurationNodeId;
        /// <summary>
        /// Maps the channel id carried in argument byte 0 to an input channel: 1 to 4 are the
        /// dynamic inputs and 5 and 6 the auxiliary inputs. Ids with no configured channel have no
        /// entry.
        /// </summary>
        private readonly Dictionary<byte, Mpc4g2InputChannel> _channelsById = new Dictionary<byte, Mpc4g2InputChannel>();
        private readonly Mpc4g2Device _device;

        /// <summary>
        /// Set only after Initialize has resolved every array element; Read refuses to run while it
        /// is false.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Array descriptions resolved from the packet description. Their Section and
        /// OffsetRef/SizeRef tell Read where the data and its header fields lie.
        /// </summary>
        private ArrayElement _timestampSArrayElement;
        private ArrayElement _timestampNsArrayElement;
        private ArrayElement _eventIdsArrayElement;
        private ArrayElement _argumentsArrayElement;
        private XnpDataTimestampSetter _dataTimestampSetter;

        /// <summary>
        /// Maps the reference names of the offset and size header fields to value elements that
        /// give the section and byte position where each field is stored.
        /// </summary>
        private Dictionary<string, ValueElement> _configurationMapping;

        /// <summary>
        /// Flattens all registered controllers into a new array on every access, so callers get a
        /// snapshot across all nodes.
        /// </summary>
        public IEnumerable<IEventEntityController> EventEntityControllers =>
            _eventEntityControllerByReferenceByConfigurationNodeId.SelectMany(e => e.Value.Values).ToArray();

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Only an Mpc4g2Device is accepted; any other device type, like null, ends in
        /// ArgumentNullException. Inactive entities are skipped by the filter below.
        /// </summary>
        public EventDataParser(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            _device = device as Mpc4g2Device ?? throw new ArgumentNullException(nameof(device));
            _eventEntityControllerByReferenceByConfigurationNodeId = new Dictionary<Guid, Dictionary<uint, IEventEntityController>>();

            // Iterates the entities of the device argument, while the cast result is used for the
            // channel lookups further down.
            foreach (var eventEntity in device.GetEventEntities().Where(e => e.IsEntityActive))
            {
                // Only event definitions referenced in the event file are based on data provider event entity controller.
                if (!_eventDefinitions.ContainsKey(eventEntity.DefinitionId))
                {
                    continue;
                }

                // An entity without a data-provider controller is logged and left out, so IsUsed
                // later reports it as not used.
                if (!dataProviderEntityControllersProvider.TryGetEntityController(eventEntity.Identifier, out IDataProviderEventEntityController entityController))
                {
                    _logger.Error(@"Creation of the event entity controller \""{0}\"" failed", eventEntity.Name);
                    continue;
                }

                // A node gets its inner dictionary lazily, on its first matching entity.
                if (!_eventEntityControllerByReferenceByConfigurationNodeId.TryGetValue(eventEntity.ConfigurationNode.Id,
                        out Dictionary<uint, IEventEntityController> eventEntityControllerByReferenceDictionary))
                {
                    eventEntityControllerByReferenceDictionary = new Dictionary<uint, IEventEntityController>();
                    _eventEntityControllerByReferenceByConfigurationNodeId.Add(eventEntity.ConfigurationNode.Id,
                        eventEntityControllerByReferenceDictionary);
                }

                // Dictionary.Add throws if two active entities on the same node map to the same
                // code, and that exception aborts construction.
                eventEntityControllerByReferenceDictionary.Add(_eventDefinitions[eventEntity.DefinitionId], entityController);
            }

            // The channel map is built once here, and Read uses it without refreshing.
            List<Mpc4g2DynamicInputChannel> dynamicInputChannels = _device.GetInputChannels<Mpc4g2DynamicInputChannel>().ToList();
            List<Mpc4g2AuxiliaryInputChannel> auxiliaryInputChannels = _device.GetInputChannels<Mpc4g2AuxiliaryInputChannel>().ToList();

            // FirstOrDefault returns null when the device has no channel with that input id.
            // AddIfNotNull then leaves the id out, so events naming that id are dropped.
            AddIfNotNull(_channelsById, (byte)1, dynamicInputChannels.FirstOrDefault(c => c.InputId == Mpc4g2InputId.DynInput1));
            AddIfNotNull(_channelsById, (byte)2, dynamicInputChannels.FirstOrDefault(c => c.InputId == Mpc4g2InputId.DynInput2));
            AddIfNotNull(_channelsById, (byte)3, dynamicInputChannels.FirstOrDefault(c => c.InputId == Mpc4g2InputId.DynInput3));
            AddIfNotNull(_channelsById, (byte)4, dynamicInputChannels.FirstOrDefault(c => c.InputId == Mpc4g2InputId.DynInput4));

            // Ids 5 and 6 are also the targets of the shift by 4 in
            // TryCreateTachoExcessiveSpeedEvent.
            AddIfNotNull(_channelsById, (byte)5, auxiliaryInputChannels.FirstOrDefault(c => c.InputId == Mpc4g2InputId.AuxInput1));
            AddIfNotNull(_channelsById, (byte)6, auxiliaryInputChannels.FirstOrDefault(c => c.InputId == Mpc4g2InputId.AuxInput2));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Must be called once before Read. The base class consumes the packet description first,
        /// and the array lookups below then go through Parser.
        /// </summary>
        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            base.Initialize(packetDescription);

            try
            {
                // This field is stored first, but _initialized is set only at the end, so a
                // failure anywhere leaves the parser unusable for Read.
                _dataTimestampSetter = dataTimestampSetter;

                _timestampSArrayElement = Parser.GetDataBlockArrayElement(TIMESTAMP_S);
                _timestampNsArrayElement = Parser.GetDataBlockArrayElement(TIMESTAMP_NS);
                _eventIdsArrayElement = Parser.GetDataBlockArrayElement(EVENT_IDS);
                _argumentsArrayElement = Parser.GetDataBlockArrayElement(ARGUMENTS_ARRAY);

                // Only the size of the event id array is read; the timestamp and argument arrays
                // are indexed with the same count. If two references share a name, the initializer
                // throws and the catch below wraps the exception.
                _configurationMapping = new Dictionary<string, ValueElement>
                {
                    { _timestampSArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_timestampSArrayElement.OffsetRef) },
                    { _timestampNsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_timestampNsArrayElement.OffsetRef) },
                    { _eventIdsArrayElement.SizeRef, Parser.GetDataBlockValueElement(_eventIdsArrayElement.SizeRef) },
                    { _eventIdsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_eventIdsArrayElement.OffsetRef) },
                    { _argumentsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_argumentsArrayElement.OffsetRef) },
                };

                _initialized = true;
            }
            catch (Exception ex)
            {
                // Exceptions that ExceptionHelper.IsUnwrappable accepts are rethrown as they are.
                // All others are wrapped in a FormatException, with the original as the inner
                // exception.
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }

                throw new FormatException("Something bad happened during the EventDataParser initialization. Have a look at the inner exception for details.", ex);
            }
        }

        /// <summary>
        /// Returns one tuple per event that produced an item, pairing the raw device time with an
        /// item that carries the converted time. Events that yield no item are left out, so the
        /// result can be shorter than the event count, or empty.
        /// </summary>
        public IEnumerable<Tuple<XnpDateTime, ILantariaSystemGeneratedEventItem>> Read(XnpSectionCollection sectionCollection)
        {
            if (!_initialized)
            {
                throw new ApplicationException("Data parser uninitialized. Private variables have not been set.");
            }

            // Value elements for the header fields that locate each array and give the event
            // count.
            ValueElement timestampSValueElement = _configurationMapping[_timestampSArrayElement.OffsetRef];
            ValueElement timestampNsValueElement = _configurationMapping[_timestampNsArrayElement.OffsetRef];
            ValueElement eventsSizeValueElement = _configurationMapping[_eventIdsArrayElement.SizeRef];
            ValueElement eventIdsOffsetValueElement = _configurationMapping[_eventIdsArrayElement.OffsetRef];
            ValueElement argumentsOffsetValueElement = _configurationMapping[_argumentsArrayElement.OffsetRef];

            // Timestamp and event id offsets are stored as counts of 32-bit words and scaled to
            // bytes, so a stored 10 becomes byte offset 40.
            int timestampSOffset = (int)BitConverter.ToUInt32(sectionCollection[timestampSValueElement.Section].Data, timestampSValueElement.DataSizeOffset) * 4;
            int timestampNsOffset = (int)BitConverter.ToUInt32(sectionCollection[timestampNsValueElement.Section].Data, timestampNsValueElement.DataSizeOffset) * 4;
            // Event count, read from the size field of the event id array. A count of zero skips
            // the loop and returns an empty list.
            uint eventsCount = BitConverter.ToUInt32(sectionCollection[eventsSizeValueElement.Section].Data, eventsSizeValueElement.DataSizeOffset);
            int eventIdsOffset = (int)BitConverter.ToUInt32(sectionCollection[eventIdsOffsetValueElement.Section].Data, eventIdsOffsetValueElement.DataSizeOffset) * 4;
            // The arguments offset is used unscaled, as a byte position.
            int argumentsOffset = (int)BitConverter.ToUInt32(sectionCollection[argumentsOffsetValueElement.Section].Data, argumentsOffsetValueElement.DataSizeOffset);

            // The result is collected eagerly, so the whole packet is parsed before the caller
            // iterates.
            var parsedEvents = new List<Tuple<XnpDateTime, ILantariaSystemGeneratedEventItem>>();
            for (int i = 0; i < eventsCount; i++)
            {
                // The id, seconds and nanoseconds of event i sit at the same index in three
                // parallel 32-bit arrays.
                var eventId = BitConverter.ToUInt32(sectionCollection[eventIdsOffsetValueElement.Section].Data, eventIdsOffset);
                var timeS = BitConverter.ToUInt32(sectionCollection[_timestampSArrayElement.Section].Data, timestampSOffset);
                var timeNs = BitConverter.ToUInt32(sectionCollection[_timestampNsArrayElement.Section].Data, timestampNsOffset);
                // The raw seconds and nanoseconds are kept together as the device time, and this
                // value goes into the returned tuple unchanged.
                var xnpDateTime = new XnpDateTime(timeS, timeNs);
                // Converts the device clock value to a host DateTime through the clock converter
                // supplied in Initialize.
                DateTime convertedOccurrenceTimestamp = _dataTimestampSetter.ClockConverter.ConvertFromDevice(xnpDateTime.Time);
                var argumentArray = new byte[ARGUMENT_ARRAY_SIZE];
                // Each event gets a fresh 12-byte copy. A read outside the section throws here,
                // outside the try of TryGenerateEventItem, and ends the whole call.
                Array.Copy(sectionCollection[_argumentsArrayElement.Section].Data, argumentsOffset, argumentArray, 0, ARGUMENT_ARRAY_SIZE);

                LantariaSystemGeneratedEventItem systemGeneratedEventItem = null;
                // A false result covers empty slots, unknown codes, unused event senders and
                // handler exceptions; in each case only this event is skipped.
                if (TryGenerateEventItem(eventId, convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem))
                {
                    // Writes one trace entry per accepted event, with both the raw and the
                    // converted time.
                    _logger.Trace("Event for \"{0}\" , event definition: \"{1}\", timestamp from device \"{2}\" converted to \"{3}\"", _device.Name, eventId,
                        xnpDateTime.Time, convertedOccurrenceTimestamp);
                    parsedEvents.Add(new Tuple<XnpDateTime, ILantariaSystemGeneratedEventItem>(xnpDateTime, systemGeneratedEventItem));
                }

                // Offsets advance whether or not an item was made, which keeps the arrays in step.
                // If seconds, nanoseconds and ids start at 40, 80 and 120 and arguments at 200,
                // the second event reads at 44, 84, 124 and 212.
                timestampSOffset += 4;
                timestampNsOffset += 4;
                eventIdsOffset += 4;
                argumentsOffset += ARGUMENT_ARRAY_SIZE;
            }

            return parsedEvents;
        }

        /// <summary>
        /// Tries to generate system generated event regarding the event definition
        /// </summary>
        /// <param name="eventId">Identifiant of event.</param>
        /// <param name="convertedOccurrenceTimestamp">Timestamp of occurrence.</param>
        /// <param name="argumentArray">Array of arguments for event.</param>
        /// <param name="systemGeneratedEventItem">Generated event.</param>
        /// <returns>true if event successfully parse, false otherwise.</returns>
        private bool TryGenerateEventItem(uint eventId, DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            // The try turns any exception thrown by a handler, such as a failed Single lookup, a
            // bad cast or a missing dictionary key, into a logged error and a false result instead
            // of letting it reach Read.
            try
            {
                switch (eventId)
                {
                    // An empty slot is expected data, so it is dropped without a log entry.
                    case EMPTY_EVENT:
                        systemGeneratedEventItem = null;
                        return false;
                    case CHANNEL_ALARM_SEVERITY_CHANGED:
                        return TryCreateAlarmSeverityChangedEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case CHANNEL_FIRST_OUT_ALARM:
                        return TryCreateFirstOutAlarmEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case CHANNEL_FIRST_OUT_DANGER:
                        return TryCreateFirstOutDangerEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case CHANNEL_SENSOR_OK:
                        return TryCreateSensorOkEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);

                    case BIST_FAILURE:
                        return TryCreateBistFailureEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case POST_FAILURE:
                        return TryCreatePostFailureEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case CHANNEL_AC_INPUT_OUT_OF_SCALE:
                        return TryCreateAcInputOutOfScaleEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case CHANNEL_DC_INPUT_OUT_OF_SCALE:
                        return TryCreateDcInputOutOfScaleEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case CHANNEL_TACHO_EXCESSIVE_SPEED:
                        return TryCreateTachoExcessiveSpeedEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case PROTECTION_TEST_START:
                        // The protection test start and passed handlers and the other handlers
                        // called without argumentArray produce an event with an empty argument
                        // list.
                        return TryCreateProtectionTestStartEvent(convertedOccurrenceTimestamp, out systemGeneratedEventItem);
                    case PROTECTION_TEST_PASSED:
                        return TryCreateProtectionTestPassedEvent(convertedOccurrenceTimestamp, out systemGeneratedEventItem);
                    case PROTECTION_TEST_FAILED:
                        return TryCreateProtectionTestFailedEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case APPLICATION_STARTED:
                        return TryCreateApplicationStartedEvent(convertedOccurrenceTimestamp, out systemGeneratedEventItem);
                    case IOC_READY_STATUS:
                        return TryCreateIocReadyStatusEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case MODE_CHANGE:
                        return TryCreateOperatingModeChangeEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case CHANNEL_SENSOR_POWER_SUPPLY:
                        return TryCreateExtractSensorPowerSupplyEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case RELAY_ENERGIZED_STATUS:
                        return TryCreateRelayEnergizedStatusEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case COMMON_FAULT_RELAY:
                        return TryCreateCommonFaultRelayEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);


                    case CONFIGURATION_CHANGED:
                        return TryCreateConfigurationChangedEvent(convertedOccurrenceTimestamp, out systemGeneratedEventItem);
                    case FIRMWARE_CHANGED:
                        return TryCreateFirmwareChangedEvent(convertedOccurrenceTimestamp, out systemGeneratedEventItem);
                    case FORCED_RESET:
                        return TryCreateForcedResetEvent(convertedOccurrenceTimestamp, out systemGeneratedEventItem);
                    case ALARM_BYPASS:
                        return TryCreateAlarmBypassEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case FW_EXCEPTION:
                        return TryCreateFwExceptionEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case MAXIMUM_CONNECTIONS:
                        return TryCreateMaximumConnectionsEvents(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case NEW_PAIRING:
                        return TryCreateNewPairingEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case UN_PAIRING:
                        return TryCreateUnPairingEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case SENSOR_BYPASS:
                        return TryCreateSensorBypassEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case CONFIG_SIGNED:
                        return TryCreateConfigSignedEvent(convertedOccurrenceTimestamp, out systemGeneratedEventItem);
                    case GLOBAL_SYNCH:
                        return TryCreateSynchChangedEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);

                    // All DSI codes share one handler. The received code becomes the IsUsed key,
                    // and the Guid picks the entity.
                    case HW_DSI_AR:
                        return TryCreateDsiEvent(convertedOccurrenceTimestamp, argumentArray, eventId, out systemGeneratedEventItem, Mpc4g2EventDefinitionsProvider.HwDsiAr.Id);
                    case HW_DSI_DB:
                        return TryCreateDsiEvent(convertedOccurrenceTimestamp, argumentArray, eventId, out systemGeneratedEventItem, Mpc4g2EventDefinitionsProvider.HwDsiDb.Id);
                    case HW_DSI_TM:
                        return TryCreateDsiEvent(convertedOccurrenceTimestamp, argumentArray, eventId, out systemGeneratedEventItem, Mpc4g2EventDefinitionsProvider.HwDsiTm.Id);
                    case SW_DSI_AR:
                        return TryCreateDsiEvent(convertedOccurrenceTimestamp, argumentArray, eventId, out systemGeneratedEventItem, Mpc4g2EventDefinitionsProvider.SwDsiAr.Id);
                    case SW_DSI_DB:
                        return TryCreateDsiEvent(convertedOccurrenceTimestamp, argumentArray, eventId, out systemGeneratedEventItem, Mpc4g2EventDefinitionsProvider.SwDsiDb.Id);
                    case SW_DSI_TM:
                        return TryCreateDsiEvent(convertedOccurrenceTimestamp, argumentArray, eventId, out systemGeneratedEventItem, Mpc4g2EventDefinitionsProvider.SwDsiTm.Id);
                    case SW_DSI_SB:
                        return TryCreateDsiEvent(convertedOccurrenceTimestamp, argumentArray, eventId, out systemGeneratedEventItem, Mpc4g2EventDefinitionsProvider.SwDsiSb.Id);
                    case DSI_STATUS_CHANGED:
                        return TryCreateDsiEvent(convertedOccurrenceTimestamp, argumentArray, eventId, out systemGeneratedEventItem, Mpc4g2EventDefinitionsProvider.DsiStatusChanged.Id);

                    case CM_ALARM:
                        return TryCreateCmAlarmEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case CM_OP_MODE_STATUS:
                        return TryCreateCmOpModeStatusEvent(convertedOccurrenceTimestamp, argumentArray, out systemGeneratedEventItem);
                    case CM_NEW_FW:
                        return TryCreateCmNewFirmwareEvent(convertedOccurrenceTimestamp, out systemGeneratedEventItem);
                    case CM_NEW_CONFIG:
                        return TryCreateCmNewConfigEvent(convertedOccurrenceTimestamp, out systemGeneratedEventItem);


                    // Codes without a case are logged as a warning, with the code in hex, and
                    // dropped.
                    default:
                        _logger.Warning("{0}: current event not supported by the driver. Event definition 0x{1:X}", _device.Name, eventId);
                        systemGeneratedEventItem = null;
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with the device name and the hex code. The out value is reset
                // so the caller never sees a half-built item.
                _logger.Error(ex, "{0}: parsing of event id 0x{1:X} failed.", _device.Name, eventId);
                systemGeneratedEventItem = null;
                return false;
            }
        }

        /// <summary>
        /// The deviceReference parameter receives the wire code from the switch, not a channel id.
        /// IsUsed checks that code on the device node.
        /// </summary>
        private bool TryCreateDsiEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, uint deviceReference,
            out LantariaSystemGeneratedEventItem systemGeneratedEventItem, Guid eventDefinitionId)
        {
            if (IsUsed(_device, deviceReference))
            {
                // Reads a 32-bit status from bytes 0 to 3; exactly 1 means active and any other
                // value inactive.
                var newStatus = BitConverter.ToUInt32(argumentArray, 0) == 1 ? Resources.EventDataParser_DSI_Active : Resources.EventDataParser_DSI_Inactive;
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(eventDefinitionId), convertedOccurrenceTimestamp,
                    new[] { newStatus });
                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        /// <summary>
        /// Reports the pairing that ended, with an address text and a port as arguments.
        /// </summary>
        private bool TryCreateUnPairingEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, UN_PAIRING))
            {
                // Bytes 0 to 3 hold the address as a little-endian integer. Reversing them gives
                // network order, so bytes a, b, c, d become the text d.c.b.a.
                var ipAddress = new IPAddress(new[] { argumentArray[3], argumentArray[2], argumentArray[1], argumentArray[0] }).ToString();
                // The port is the 32-bit value in bytes 4 to 7, written with invariant culture so
                // that it has no group separators.
                var port = BitConverter.ToUInt32(argumentArray, 4).ToString(CultureInfo.InvariantCulture);

                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.UnPairing.Id),
                    convertedOccurrenceTimestamp, new[] { ipAddress, port });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateSensorBypassEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            // Byte 0 names the channel by its id in _channelsById. An id without a channel drops
            // the event before IsUsed runs.
            var deviceReference = argumentArray[0];
            // The use check here is made against the sensor-bypass code.
            if (_channelsById.TryGetValue(deviceReference, out Mpc4g2InputChannel channel) && IsUsed(channel, SENSOR_BYPASS))
            {
                // The channel's hardware hierarchy text becomes the only event argument.
                var channelName = channel.GetStringHierarchy(ConfigurationView.Hardware);
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromChannel(channel, Mpc4g2EventDefinitionsProvider.SensorBypass.Id),
                    convertedOccurrenceTimestamp, new[] { channelName });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateConfigSignedEvent(DateTime convertedOccurrenceTimestamp, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            // Only SIL devices consult the controller. Any other Mpc4g2Device creates the event
            // without an IsUsed check, though GetEventEntityFromDevice still needs the matching
            // entity.
            if (_device is Mpc4g2SilDevice && !IsUsed(_device, CONFIG_SIGNED))
            {
                systemGeneratedEventItem = null;
                return false;
            }

            systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.ConfigSigned.Id),
                convertedOccurrenceTimestamp, Array.Empty<string>());

            return true;
        }

        private bool TryCreateSynchChangedEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, GLOBAL_SYNCH))
            {
                // Only byte 1 is read: 1 means synchronization was achieved and any other value
                // that it was lost. Byte 0 is ignored.
                var synchStatus = argumentArray[1] == 1 ? Resources.EventDataParser_GlobalSynch_GlobalSynchAchieved : Resources.EventDataParser_GlobalSynch_GlobalSynchLost;

                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.GlobalSynch.Id), convertedOccurrenceTimestamp,
                    new[] { synchStatus });
                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateNewPairingEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, NEW_PAIRING))
            {
                // Uses the same byte reversal and port layout as TryCreateUnPairingEvent.
                var ipAddress = new IPAddress(new[] { argumentArray[3], argumentArray[2], argumentArray[1], argumentArray[0] }).ToString();
                var port = BitConverter.ToUInt32(argumentArray, 4).ToString(CultureInfo.InvariantCulture);

                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.NewPairing.Id),
                    convertedOccurrenceTimestamp, new[] { ipAddress, port });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateMaximumConnectionsEvents(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, MAXIMUM_CONNECTIONS))
            {
                // Bytes 0 to 3 are read as an unsigned count and written in invariant decimal
                // text.
                var count = BitConverter.ToUInt32(argumentArray, 0).ToString(CultureInfo.InvariantCulture);
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.MaximumConnections.Id),
                    convertedOccurrenceTimestamp, new[] { count });
                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateFwExceptionEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, FW_EXCEPTION))
            {
                // The firmware exception id is passed on as plain decimal text, without any
                // lookup.
                var exceptionId = BitConverter.ToUInt32(argumentArray, 0).ToString(CultureInfo.InvariantCulture);
                systemGeneratedEventItem =
                    new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.FwException.Id), convertedOccurrenceTimestamp, new[] { exceptionId });
                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateAlarmBypassEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            var deviceReference = argumentArray[0];
            // The use check here is made against the alarm-bypass code.
            if (_channelsById.TryGetValue(deviceReference, out Mpc4g2InputChannel channel) && IsUsed(channel, ALARM_BYPASS))
            {
                // The item is bound to the channel's own entity, not to the device's.
                var channelName = channel.GetStringHierarchy(ConfigurationView.Hardware);
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromChannel(channel, Mpc4g2EventDefinitionsProvider.AlarmBypass.Id),
                    convertedOccurrenceTimestamp, new[] { channelName });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        /// <summary>
        /// A device-level event without arguments; both the IsUsed check and the entity lookup use
        /// the device node.
        /// </summary>
        private bool TryCreateForcedResetEvent(DateTime convertedOccurrenceTimestamp, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, FORCED_RESET))
            {
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.ForcedReset.Id),
                    convertedOccurrenceTimestamp, Array.Empty<string>());

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateFirmwareChangedEvent(DateTime convertedOccurrenceTimestamp, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, FIRMWARE_CHANGED))
            {
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.FirmwareChanged.Id),
                    convertedOccurrenceTimestamp, Array.Empty<string>());

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        /// <summary>
        /// Follows the same pattern as the other argument-free device events: the code is checked
        /// on the device node and the argument list is empty.
        /// </summary>
        private bool TryCreateConfigurationChangedEvent(DateTime convertedOccurrenceTimestamp, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, CONFIGURATION_CHANGED))
            {
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.ConfigurationChanged.Id),
                    convertedOccurrenceTimestamp, Array.Empty<string>());

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateCommonFaultRelayEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, COMMON_FAULT_RELAY))
            {
                // Byte 1 equal to 1 gives the energized text and any other value de-energized.
                // Byte 0 is not read.
                string status = argumentArray[1] == 1 ? Resources.EventDataParser_RelayStatus_Energized : Resources.EventDataParser_RelayStatus_Deenergized;
                systemGeneratedEventItem =
                    new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.CommonFaultRelay.Id), convertedOccurrenceTimestamp, new[] { status });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateRelayEnergizedStatusEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            // Byte 0 is a one-based relay slot number, and only 1 to 4 are considered.
            var slotIndex = argumentArray[0];
            if (slotIndex is >= 1 and <= 4)
            {
                // The count check keeps GetElementAt within range. Slot 3, for example, needs at
                // least three relays and reads index 2.
                if (_device.Relays.Count > slotIndex - 1)
                {
                    var slot = _device.Relays.GetElementAt(slotIndex - 1);

                    // The slot must hold an Mpc4g2Relay, and IsUsed is checked on that relay's
                    // node.
                    if (slot.Object is Mpc4g2Relay relay && IsUsed(relay, RELAY_ENERGIZED_STATUS))
                    {
                        var relayName = slot.Object.GetStringHierarchy(ConfigurationView.Hardware);
                        // Produces two arguments: the relay's hardware name and its energized
                        // state from byte 1.
                        var status = argumentArray[1] == 1 ? Resources.EventDataParser_RelayStatus_Energized : Resources.EventDataParser_RelayStatus_Deenergized;
                        // The entity is found by the Vm600 definition, which matches the key used
                        // in _eventDefinitions.
                        systemGeneratedEventItem =
                            new LantariaSystemGeneratedEventItem(GetEventEntityFromRelay(relay, Vm600EventDefinitionsProvider.RelayEnergizedStatus.Id),
                                convertedOccurrenceTimestamp, new[] { relayName, status });
                        return true;
                    }
                }
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateExtractSensorPowerSupplyEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            var deviceReference = argumentArray[0];
            if (_channelsById.TryGetValue(deviceReference, out Mpc4g2InputChannel channel) && IsUsed(channel, CHANNEL_SENSOR_POWER_SUPPLY))
            {
                var channelName = channel.GetStringHierarchy(ConfigurationView.Hardware);
                // Byte 1 equal to 1 gives On, and anything else Off.
                var status = argumentArray[1] == 1 ? BaseResources.On : BaseResources.Off;
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromChannel(channel, Mpc4g2EventDefinitionsProvider.SensorPowerSupply.Id),
                    convertedOccurrenceTimestamp, new[] { channelName, status });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateOperatingModeChangeEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, MODE_CHANGE))
            {
                // Falls back to Undefined when the decimal text of byte 0 does not parse to the
                // enum.
                var logicalValue = Mpc4g2OperatingMode.Undefined;
                if (Enum.TryParse(argumentArray[0].ToString(), out Mpc4g2OperatingMode mode))
                {
                    logicalValue = mode;
                }

                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.OperatingModeChange.Id),
                    convertedOccurrenceTimestamp, new[] { logicalValue.GetLocalizedString() });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateIocReadyStatusEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, IOC_READY_STATUS))
            {
                // The card number is byte 0 in decimal, passed on without mapping to a configured
                // card.
                var ioCardNumber = argumentArray[0].ToString(CultureInfo.InvariantCulture);
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.IocReadyStatus.Id),
                    convertedOccurrenceTimestamp, new[] { ioCardNumber });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        /// <summary>
        /// A device-level event with no arguments; it only marks the moment given by the converted
        /// timestamp.
        /// </summary>
        private bool TryCreateApplicationStartedEvent(DateTime convertedOccurrenceTimestamp, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, APPLICATION_STARTED))
            {
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.ApplicationStarted.Id),
                    convertedOccurrenceTimestamp, Array.Empty<string>());

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        /// <summary>
        /// Byte 0 is the channel id. The channel, not the device, must have the AC out-of-scale
        /// code registered.
        /// </summary>
        private bool TryCreateAcInputOutOfScaleEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            var deviceReference = argumentArray[0];
            if (_channelsById.TryGetValue(deviceReference, out Mpc4g2InputChannel channel) && IsUsed(channel, CHANNEL_AC_INPUT_OUT_OF_SCALE))
            {
                var channelName = channel.GetStringHierarchy(ConfigurationView.Hardware);
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromChannel(channel, Mpc4g2EventDefinitionsProvider.AcInputOutOfScale.Id),
                    convertedOccurrenceTimestamp, new[] { channelName });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        /// <summary>
        /// The DC counterpart: the same channel-id lookup in byte 0, with its own code.
        /// </summary>
        private bool TryCreateDcInputOutOfScaleEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            var deviceReference = argumentArray[0];
            if (_channelsById.TryGetValue(deviceReference, out Mpc4g2InputChannel channel) && IsUsed(channel, CHANNEL_DC_INPUT_OUT_OF_SCALE))
            {
                var channelName = channel.GetStringHierarchy(ConfigurationView.Hardware);
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromChannel(channel, Mpc4g2EventDefinitionsProvider.DcInputOutOfScale.Id),
                    convertedOccurrenceTimestamp, new[] { channelName });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateTachoExcessiveSpeedEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            var deviceReference = argumentArray[0];
            // Tacho references are shifted by 4 onto the auxiliary ids, so 1 maps to 5 and 2 maps
            // to 6. A result with no entry drops the event.
            if (_channelsById.TryGetValue((byte)(deviceReference + 4), out Mpc4g2InputChannel channel) && IsUsed(channel, CHANNEL_TACHO_EXCESSIVE_SPEED))
            {
                var channelName = channel.GetStringHierarchy(ConfigurationView.Hardware);
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromChannel(channel, Mpc4g2EventDefinitionsProvider.TachoExcessiveSpeed.Id),
                    convertedOccurrenceTimestamp, new[] { channelName });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        /// <summary>
        /// The guard is inverted: it returns early when the event is not used and otherwise builds
        /// an argument-free device event.
        /// </summary>
        private bool TryCreateProtectionTestStartEvent(DateTime convertedOccurrenceTimestamp, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (!IsUsed(_device, PROTECTION_TEST_START))
            {
                systemGeneratedEventItem = null;
                return false;
            }

            systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.ProtectionTestStart.Id),
                convertedOccurrenceTimestamp, Array.Empty<string>());

            return true;
        }

        private bool TryCreateProtectionTestPassedEvent(DateTime convertedOccurrenceTimestamp, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (!IsUsed(_device, PROTECTION_TEST_PASSED))
            {
                systemGeneratedEventItem = null;
                return false;
            }

            systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.ProtectionTestPassed.Id),
                convertedOccurrenceTimestamp, Array.Empty<string>());

            return true;
        }

        private bool TryCreateProtectionTestFailedEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (!IsUsed(_device, PROTECTION_TEST_FAILED))
            {
                systemGeneratedEventItem = null;
                return false;
            }

            // Byte 0 is looked up in _protectionTestFailedData. A value outside 1 to 7 throws
            // KeyNotFoundException, which TryGenerateEventItem logs before dropping the event.
            systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.ProtectionTestFailed.Id),
                convertedOccurrenceTimestamp, new[] { _protectionTestFailedData[argumentArray[0]] });

            return true;
        }

        /// <summary>
        /// Built once when the type is initialized, so the texts are localized in the culture
        /// active at that moment and do not follow later culture changes.
        /// </summary>
        private static readonly Dictionary<byte, string> _protectionTestFailedData = new()
        {
            { 1, Mpc4g2DeviceProtectionTestStatus.PowerSupply.GetLocalizedString() },
            { 2, Mpc4g2DeviceProtectionTestStatus.SensorPowerSupply.GetLocalizedString() },
            { 3, Mpc4g2DeviceProtectionTestStatus.SignalConditioning.GetLocalizedString() },
            { 4, Mpc4g2DeviceProtectionTestStatus.Relays.GetLocalizedString() },
            { 5, Mpc4g2DeviceProtectionTestStatus.OutputSignalsGenerator.GetLocalizedString() },
            { 6, Mpc4g2DeviceProtectionTestStatus.LearningTimeout.GetLocalizedString() },
            { 7, Mpc4g2DeviceProtectionTestStatus.Abortion.GetLocalizedString() }

        };

        private bool TryCreatePostFailureEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, POST_FAILURE))
            {
                // Builds a resource key from byte 0, so 3 gives EventDataParser_POSTFailure3.
                // ResourceManager.GetString returns null for a key it lacks, and that null is
                // passed on as the argument.
                var postFailureId = Resources.ResourceManager.GetString(string.Format(POST_FAILURE_PREFIX, argumentArray[0]));
                systemGeneratedEventItem =
                    new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.PostFailure.Id), convertedOccurrenceTimestamp, new[] { postFailureId });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateBistFailureEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (IsUsed(_device, BIST_FAILURE))
            {
                // Uses the same key scheme as the POST failure, with the BIST prefix.
                string bistFailureId = Resources.ResourceManager.GetString(string.Format(BIST_FAILURE_PREFIX, argumentArray[0]));
                systemGeneratedEventItem =
                    new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.BistFailure.Id), convertedOccurrenceTimestamp, new[] { bistFailureId });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        /// <summary>
        /// Channel events that carry a state put the channel name first and the state text second.
        /// </summary>
        private bool TryCreateSensorOkEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            var deviceReference = argumentArray[0];
            if (_channelsById.TryGetValue(deviceReference, out Mpc4g2InputChannel channel) && IsUsed(channel, CHANNEL_SENSOR_OK))
            {
                var channelName = channel.GetStringHierarchy(ConfigurationView.Hardware);
                // Byte 1 equal to 1 reports the sensor as OK, and any other value as not OK.
                var status = argumentArray[1] == 1 ? Resources.EventDataParser_SensorOk_Ok : Resources.EventDataParser_SensorOk_Nok;
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromChannel(channel, Mpc4g2EventDefinitionsProvider.SensorOk.Id),
                    convertedOccurrenceTimestamp, new[] { channelName, status });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        /// <summary>
        /// First-out events carry only the channel name; the code, not the arguments, tells which
        /// level came first.
        /// </summary>
        private bool TryCreateFirstOutAlarmEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            var deviceReference = argumentArray[0];
            if (_channelsById.TryGetValue(deviceReference, out Mpc4g2InputChannel channel) && IsUsed(channel, CHANNEL_FIRST_OUT_ALARM))
            {
                var channelName = channel.GetStringHierarchy(ConfigurationView.Hardware);
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromChannel(channel, Mpc4g2EventDefinitionsProvider.FirstOutAlarm.Id),
                    convertedOccurrenceTimestamp, new[] { channelName });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateFirstOutDangerEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            var deviceReference = argumentArray[0];
            if (_channelsById.TryGetValue(deviceReference, out Mpc4g2InputChannel channel) && IsUsed(channel, CHANNEL_FIRST_OUT_DANGER))
            {
                var channelName = channel.GetStringHierarchy(ConfigurationView.Hardware);
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromChannel(channel, Mpc4g2EventDefinitionsProvider.FirstOutDanger.Id),
                    convertedOccurrenceTimestamp, new[] { channelName });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateAlarmSeverityChangedEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            var deviceReference = argumentArray[0];
            if (_channelsById.TryGetValue(deviceReference, out Mpc4g2InputChannel channel) && IsUsed(channel, CHANNEL_ALARM_SEVERITY_CHANGED))
            {
                var channelName = channel.GetStringHierarchy(ConfigurationView.Hardware);
                // Reads bytes 1 and 2 as a 16-bit value and keeps its low byte. With the usual
                // little-endian BitConverter that is byte 1, so bytes [ch, 3, 0] give severity 3.
                var severity = (SeverityLevel)(byte)BitConverter.ToUInt16(argumentArray, 1);
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromChannel(channel, Mpc4g2EventDefinitionsProvider.SeverityChanged.Id),
                    convertedOccurrenceTimestamp, new[] { channelName, severity.GetName(false) });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        private bool TryCreateCmAlarmEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            var deviceReference = argumentArray[0];
            if (_channelsById.TryGetValue(deviceReference, out Mpc4g2InputChannel channel) && IsUsed(channel, CM_ALARM))
            {
                var channelName = channel.GetStringHierarchy(ConfigurationView.Hardware);
                // Uses the same channel and severity layout as TryCreateAlarmSeverityChangedEvent.
                var severity = (SeverityLevel)(byte)BitConverter.ToUInt16(argumentArray, 1);
                systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromChannel(channel, Mpc4g2EventDefinitionsProvider.CmAlarm.Id),
                    convertedOccurrenceTimestamp, new[] { channelName, severity.GetName(false) });

                return true;
            }

            systemGeneratedEventItem = null;
            return false;
        }

        /// <summary>
        /// A device-level event, even though the CM alarm above is channel-level.
        /// </summary>
        private bool TryCreateCmOpModeStatusEvent(DateTime convertedOccurrenceTimestamp, byte[] argumentArray, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (!IsUsed(_device, CM_OP_MODE_STATUS))
            {
                systemGeneratedEventItem = null;
                return false;
            }

            // Unlike the operating mode event, the mode is read from byte 1, and an unparsable
            // value becomes Undefined.
            if (!Enum.TryParse(argumentArray[1].ToString(), out Mpc4g2MonitoringOperatingMode mode))
            {
                mode = Mpc4g2MonitoringOperatingMode.Undefined;
            }

            systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.CmOpModeStatus.Id),
                convertedOccurrenceTimestamp, new[] { mode.GetLocalizedString() });

            return true;
        }

        /// <summary>
        /// An argument-free device event, guarded like the protection test events.
        /// </summary>
        private bool TryCreateCmNewFirmwareEvent(DateTime convertedOccurrenceTimestamp, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (!IsUsed(_device, CM_NEW_FW))
            {
                systemGeneratedEventItem = null;
                return false;
            }

            systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.CmNewFirmware.Id),
                convertedOccurrenceTimestamp, Array.Empty<string>());

            return true;
        }

        private bool TryCreateCmNewConfigEvent(DateTime convertedOccurrenceTimestamp, out LantariaSystemGeneratedEventItem systemGeneratedEventItem)
        {
            if (!IsUsed(_device, CM_NEW_CONFIG))
            {
                systemGeneratedEventItem = null;
                return false;
            }

            systemGeneratedEventItem = new LantariaSystemGeneratedEventItem(GetEventEntityFromDevice(Mpc4g2EventDefinitionsProvider.CmNewConfig.Id),
                convertedOccurrenceTimestamp, Array.Empty<string>());
            return true;
        }

        /// <summary>
        /// Checks from the driver's point of view if the event sender is used. If the device is not configured, none of its event senders is configured either and nothing should
        /// be sent.
        /// </summary>
        /// <param name="configurationNode">    The configuration node to which the event sender is linked. </param>
        /// <param name="eventReference">       The event sender reference according to the waveform file. </param>
        /// <returns> true if used, false if not used. </returns>
        private bool IsUsed(ConfigurationNode configurationNode, uint eventReference)
        {
            // Both lookups must succeed. A missing node or a missing code is logged as a warning
            // and counts as not used.
            if (_eventEntityControllerByReferenceByConfigurationNodeId.TryGetValue(configurationNode.Id,
                    out Dictionary<uint, IEventEntityController> eventEntityControllerByReferenceDictionary))
            {
                if (!eventEntityControllerByReferenceDictionary.TryGetValue(eventReference, out IEventEntityController eventEntityController))
                {
                    _logger.Warning("{0}: no event sender entity controller could be found for the event sender id {1}.", configurationNode.Name, eventReference);
                }
                else
                {
                    // The controller's own IsUsed flag decides the result.
                    return eventEntityController.IsUsed;
                }
            }
            else
            {
                _logger.Warning("{0}: no event sender entity controller could be found for the device parameter {1}.", configurationNode.Name, eventReference);
            }

            // Reached after every failed lookup.
            return false;
        }

        private static void AddIfNotNull<TId, T>(Dictionary<TId, T> dictionary, TId id, T inputChannel)
        {
            // Skipping null keeps the ids of absent channels out of the map, but a repeated id
            // would still make Add throw.
            if (inputChannel != null)
            {
                dictionary.Add(id, inputChannel);
            }
        }

        /// <summary>
        /// The device variant searches the device's own entity list.
        /// </summary>
        private LantariaSystemGeneratedEventEntity GetEventEntityFromDevice(Guid definitionId)
        {
            // Single requires exactly one entity with the definition; none or several throw
            // InvalidOperationException. An entity of another type throws InvalidCastException.
            // Both are caught in TryGenerateEventItem.
            return (LantariaSystemGeneratedEventEntity)_device.EventEntities.Single(e => e.DefinitionId.Equals(definitionId));
        }

        private static LantariaSystemGeneratedEventEntity GetEventEntityFromRelay(Mpc4g2Relay relay, Guid definitionId)
        {
            // The relay variant of the same exactly-one lookup, run against the relay's entity
            // list.
            return (LantariaSystemGeneratedEventEntity)relay.EventEntities.Single(e => e.DefinitionId.Equals(definitionId));
        }

        private static LantariaSystemGeneratedEventEntity GetEventEntityFromChannel(Mpc4g2InputChannel inputChannel, Guid definitionId)
        {
            // The channel variant of the same lookup, run against the channel's own entity list.
            return (LantariaSystemGeneratedEventEntity)inputChannel.EventEntities.Single(e => e.DefinitionId.Equals(definitionId));
        }

        #endregion
    }
}
