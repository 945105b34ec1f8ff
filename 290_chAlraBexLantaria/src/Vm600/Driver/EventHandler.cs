/*
 * Turns the device's packed event block into system-generated event items. The constructor links
 * each supported event entity of the device to its data-provider controller, keyed by the numeric
 * code the device reports. Initialize must run before TryRead: it resolves the packet-description
 * arrays and the value elements that hold their size and start offsets. TryRead then walks the
 * parallel arrays of event ids, timestamps and arguments in a section collection. It reports the
 * largest insertion timestamp and builds an item for each event whose code is mapped and whose
 * controller is in use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xnp.Xmx.PacketDescription;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver;

internal class EventHandler : XmxPacketDescriptionValidator
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(48301));

    /// <summary>
    /// Maps each supported event definition id to the code the device writes into the event-id
    /// array. The codes equal the case constants used in TryRead's switch, so every mapped code has
    /// a case there.
    /// </summary>
    private static readonly IReadOnlyDictionary<Guid, uint> _eventDefinitions = new Dictionary<Guid, uint>
    {
        { XmxEventDefinitionsProvider.FirmwareStarted.Id, 0x30000 },
        { XmxEventDefinitionsProvider.AcquisitionStarted.Id, 0x30002 },
        { XmxEventDefinitionsProvider.AcquisitionStopped.Id, 0x30003 },
        { XmxEventDefinitionsProvider.CardConfigured.Id, 0x30001 },
        { XmxEventDefinitionsProvider.CardConfigurationFailed.Id, 0x30004 },
        { XmxEventDefinitionsProvider.Paired.Id, 0x50002 },
        { XmxEventDefinitionsProvider.NotPaired.Id, 0x50003 },
        { XmxEventDefinitionsProvider.SynchronizedWithNtpServer.Id, 0x50004 },
        { XmxEventDefinitionsProvider.NotSynchronizedWithNtpServer.Id, 0x50005 }
    };

    #region --- constants ---
    private const string INSERTION_TIMESTAMP_S = "InsertionTimestampsS";

    private const string INSERTION_TIMESTAMP_NS = "InsertionTimestampsNs";

    private const string OCCURENCE_TIMESTAMP_S = "OccurrenceTimestampsS";

    private const string OCCURENCE_TIMESTAMP_NS = "OccurrenceTimestampsNs";

    private const string EVENT_IDS = "EventIds";


    private const string ARGS_1 = "Argument1";

    private const string ARGS_2 = "Argument2";

    private const string ARGS_3 = "Argument3";

    private const uint FIRMWARE_STARTED = 0x30000;

    private const uint CARD_CONFIGURED = 0x30001;

    private const uint ACQUISITION_STARTED = 0x30002;

    private const uint ACQUISITION_STOPPED = 0x30003;

    private const uint CARD_CONFIGURATION_FAILED = 0x30004;

    private const uint PAIRING_OCCURED = 0x50002;

    private const uint UNPAIRING_OCCURED = 0x50003;

    private const uint NTP_SERVER_FOUND = 0x50004;

    private const uint NTP_SERVER_LOST = 0x50005;
    #endregion

    #region --- private fields ---
    /// <summary>
    /// Device event code to controller, filled only in the constructor. TryRead processes only
    /// events whose code is a key here.
    /// </summary>
    private readonly Dictionary<uint, IEventEntityController> _eventEntityReference = new Dictionary<uint, IEventEntityController>();

    private ArrayElement _eventIdsArrayElement;

    private ArrayElement _args1ArrayElement;

    private ArrayElement _args2ArrayElement;

    private ArrayElement _args3ArrayElement;

    private ArrayElement _insertionTimestampSArrayElement;

    private ArrayElement _insertionTimestampNsArrayElement;

    private ArrayElement _occurrenceTimestampSArrayElement;

    private ArrayElement _occurrenceTimestampNsArrayElement;

    /// <summary>
    /// Set by Initialize; TryRead uses its clock converter to turn occurrence times into converted
    /// time.
    /// </summary>
    private XnpDataTimestampSetter _dataTimestampSetter;

    /// <summary>
    /// Keyed by the array elements' size and offset reference names. Built once in Initialize, so
    /// TryRead throws a NullReferenceException if it runs before Initialize.
    /// </summary>
    private Dictionary<string, ValueElement> _configurationMapping;

    private readonly IDevice _device;
    #endregion

    #region --- public properties ---
    public sealed override string Name => StringTable.Get(42890);
    /// <summary>
    /// Returns a copied array, so callers can enumerate it without seeing later changes to the
    /// dictionary.
    /// </summary>
    public IEnumerable<IEventEntityController> EventEntityControllers => _eventEntityReference.Select(e => e.Value).ToArray();
    #endregion

    #region --- public constructors ---
    /// <summary>
    /// Only entities whose definition id is in _eventDefinitions are considered; other event
    /// entities of the device are ignored.
    /// </summary>
    public EventHandler(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
    {
        _device = device;

        foreach (ILantariaEventEntity lantariaEventEntity in _device.EventEntities)
        {
            if (_eventDefinitions.ContainsKey(lantariaEventEntity.DefinitionId))
            {
                if (dataProviderEntityControllersProvider.TryGetEntityController(lantariaEventEntity.Identifier, out IDataProviderEventEntityController dataProviderEventEntityController))
                {
                    // Dictionary.Add throws if two matching entities share a definition id, since
                    // both would map to the same code.
                    _eventEntityReference.Add(_eventDefinitions[lantariaEventEntity.DefinitionId], dataProviderEventEntityController);
                }
                else
                {
                    // A supported entity without a controller is logged and skipped, so its events
                    // are later dropped in TryRead.
                    _logger.Error(Name + StringTable.Get(42977) + lantariaEventEntity.Name);
                }
            }
        }
    }
    #endregion
    #region --- public methods ---
    /// <summary>
    /// Stores the timestamp setter first, then lets the base class parse the description so that
    /// Parser is ready for the element lookups below.
    /// </summary>
    public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
    {
        _dataTimestampSetter = dataTimestampSetter;
        base.Initialize(packetDescription);

        try
        {
            _args1ArrayElement = Parser.GetDataBlockArrayElement(StringTable.Get(42949));
            _args2ArrayElement = Parser.GetDataBlockArrayElement(StringTable.Get(42953));
            _args3ArrayElement = Parser.GetDataBlockArrayElement(StringTable.Get(44972));
            _eventIdsArrayElement = Parser.GetDataBlockArrayElement(StringTable.Get(43106));
            _insertionTimestampSArrayElement = Parser.GetDataBlockArrayElement(StringTable.Get(43332));
            _insertionTimestampNsArrayElement = Parser.GetDataBlockArrayElement(StringTable.Get(43468));
            _occurrenceTimestampSArrayElement = Parser.GetDataBlockArrayElement(StringTable.Get(43569));
            _occurrenceTimestampNsArrayElement = Parser.GetDataBlockArrayElement(StringTable.Get(47005));

            // Each entry holds the location of one stored number: the event count, or the start
            // index of an array. A repeated reference name makes this initializer throw, and that
            // exception goes through the same filter as a failed lookup.
            _configurationMapping = new Dictionary<string, ValueElement>
                {
                    { _eventIdsArrayElement.SizeRef, Parser.GetDataBlockValueElement(_eventIdsArrayElement.SizeRef) },
                    { _eventIdsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_eventIdsArrayElement.OffsetRef) },
                    { _insertionTimestampSArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_insertionTimestampSArrayElement.OffsetRef) },
                    { _insertionTimestampNsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_insertionTimestampNsArrayElement.OffsetRef) },
                    { _occurrenceTimestampSArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_occurrenceTimestampSArrayElement.OffsetRef) },
                    { _occurrenceTimestampNsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_occurrenceTimestampNsArrayElement.OffsetRef) },
                    {_args1ArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_args1ArrayElement.OffsetRef) },
                    {_args2ArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_args2ArrayElement.OffsetRef) },
                    {_args3ArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_args3ArrayElement.OffsetRef) }
                };
        }
        catch (Exception e) when (!ExceptionHelper.IsUnwrappable(e))
        {
            // Exceptions for which ExceptionHelper.IsUnwrappable returns true pass through
            // unchanged; any other failure is wrapped as a FormatException.
            throw new FormatException(StringTable.Get(45259), e);
        }
    }

    /// <summary>
    /// Returns false with null events when the count is zero. Otherwise it returns true, even if no
    /// event passes the filter and the list is empty. The third-argument array is resolved in
    /// Initialize but is not read here.
    /// </summary>
    public bool TryRead(XnpSectionCollection sectionCollection, out IEnumerable<ILantariaSystemGeneratedEventItem> events, out DateTime oldestTimestamp)
    {
        // Stays at DateTime's default value when there are no events, and is only raised by the
        // loop below.
        oldestTimestamp = default(DateTime);

        ValueElement eventIdsSizeValue = _configurationMapping[_eventIdsArrayElement.SizeRef];
        ValueElement eventIdsOffsetValue = _configurationMapping[_eventIdsArrayElement.OffsetRef];

        ValueElement insertionTimestampsSOffsetValue = _configurationMapping[_insertionTimestampSArrayElement.OffsetRef];
        ValueElement insertionTimestampsNsOffsetValue = _configurationMapping[_insertionTimestampNsArrayElement.OffsetRef];

        ValueElement occurrenceTimestampsSOffsetValue = _configurationMapping[_occurrenceTimestampSArrayElement.OffsetRef];
        ValueElement occurrenceTimestampsNsOffsetValue = _configurationMapping[_occurrenceTimestampNsArrayElement.OffsetRef];

        ValueElement arg1OffsetValue = _configurationMapping[_args1ArrayElement.OffsetRef];
        ValueElement arg2OffsetValue = _configurationMapping[_args2ArrayElement.OffsetRef];

        uint eventsCount = BitConverter.ToUInt32(sectionCollection[eventIdsSizeValue.Section].Data, eventIdsSizeValue.DataSizeOffset);
        // eventsCount is unsigned, so this branch is taken only when the count is exactly zero.
        if (eventsCount <= 0)
        {
            events = null;
            return false;
        }

        // The stored start values count 4-byte elements and are converted to byte positions here.
        // For example, a stored 5 becomes byte 20 in that array's section. The variables on the
        // next lines read, in order, the insertion-seconds, insertion-nanoseconds,
        // occurrence-seconds, occurrence-nanoseconds, argument-1 and argument-2 starts, whatever
        // their names say.
        int currentEvenCountOffset = (int)BitConverter.ToUInt32(sectionCollection[eventIdsOffsetValue.Section].Data, eventIdsOffsetValue.DataSizeOffset)*sizeof(uint);
        int currentEventTimestampSOffset = (int)BitConverter.ToUInt32(sectionCollection[insertionTimestampsSOffsetValue.Section].Data, insertionTimestampsSOffsetValue.DataSizeOffset)*sizeof(uint);
        int currentEventTimestampNsOffset = (int)BitConverter.ToUInt32(sectionCollection[insertionTimestampsNsOffsetValue.Section].Data, insertionTimestampsNsOffsetValue.DataSizeOffset)*sizeof(uint);
        int currentInsertionTimestampSOffset = (int)BitConverter.ToUInt32(sectionCollection[occurrenceTimestampsSOffsetValue.Section].Data, occurrenceTimestampsSOffsetValue.DataSizeOffset)*sizeof(uint);
        int currentInsertionTimestampNsOffset = (int)BitConverter.ToUInt32(sectionCollection[occurrenceTimestampsNsOffsetValue.Section].Data, occurrenceTimestampsNsOffsetValue.DataSizeOffset) * sizeof(uint);
        int currentArg1Offset = (int)BitConverter.ToUInt32(sectionCollection[arg1OffsetValue.Section].Data, arg1OffsetValue.DataSizeOffset) * sizeof(uint);
        int currentArg2Offset = (int)BitConverter.ToUInt32(sectionCollection[arg2OffsetValue.Section].Data, arg2OffsetValue.DataSizeOffset) * sizeof(uint);

        List<ILantariaSystemGeneratedEventItem> lantariaSystemGeneratedEventItems = new List<ILantariaSystemGeneratedEventItem>();
        // All cursors advance by 4 bytes together, so pass i reads element i of every array. With
        // a start of 5 and i = 2, the read is at byte 20 + 8 = 28.
        for (int i = 0; i < eventsCount; currentEvenCountOffset += sizeof(uint),
                           currentEventTimestampSOffset += sizeof(uint),
            currentEventTimestampNsOffset += sizeof(uint),
            currentInsertionTimestampSOffset += sizeof(uint),
            currentInsertionTimestampNsOffset += sizeof(uint),
            currentArg1Offset += sizeof(uint),
            currentArg2Offset += sizeof(uint),
            i++)
        {
            // Each array may live in a different section, so every read first looks up the section
            // named by that array's offset value element.
            uint eventId = BitConverter.ToUInt32(sectionCollection[_configurationMapping[_eventIdsArrayElement.OffsetRef].Section].Data, currentEvenCountOffset);

            uint insertionTimestamp = BitConverter.ToUInt32(sectionCollection[_configurationMapping[_insertionTimestampSArrayElement.OffsetRef].Section].Data, currentEventTimestampSOffset);
            uint insertionTimestampNs = BitConverter.ToUInt32(sectionCollection[_configurationMapping[_insertionTimestampNsArrayElement.OffsetRef].Section].Data, currentEventTimestampNsOffset);
            // The seconds and nanoseconds parts are combined into one DateTime. This insertion
            // time is not run through the clock converter.
            DateTime dateTimeOldestEvent = DateTimeExtensions.Create(insertionTimestamp, insertionTimestampNs);

            // The out value ends up as the largest insertion time in the block. This includes
            // events that are skipped below.
            if (dateTimeOldestEvent > oldestTimestamp)
            {
                oldestTimestamp = dateTimeOldestEvent;
            }
            
            // Unmapped codes and events whose controller is not in use are skipped without error.
            // Their occurrence times and arguments are not read.
            if (_eventEntityReference.TryGetValue(eventId, out IEventEntityController eventEntityController) && eventEntityController.IsUsed)
            {
                uint occurenceTimestamp = BitConverter.ToUInt32(sectionCollection[_configurationMapping[_occurrenceTimestampSArrayElement.OffsetRef].Section].Data, currentInsertionTimestampSOffset);
                uint occurenceTimestampNs = BitConverter.ToUInt32(sectionCollection[_configurationMapping[_occurrenceTimestampNsArrayElement.OffsetRef].Section].Data, currentInsertionTimestampNsOffset);
                DateTime dateTimeOccurence = DateTimeExtensions.Create(occurenceTimestamp, occurenceTimestampNs);
                // Only the occurrence time is converted from device time, and that converted value
                // is what the item carries.
                DateTime convertedDateTime = _dataTimestampSetter.ClockConverter.ConvertFromDevice(dateTimeOccurence);

                uint argument1 = BitConverter.ToUInt32(sectionCollection[_configurationMapping[_args1ArrayElement.OffsetRef].Section].Data, currentArg1Offset);
                uint argument2 = BitConverter.ToUInt32(sectionCollection[_configurationMapping[_args2ArrayElement.OffsetRef].Section].Data, currentArg2Offset);
                
                _logger.Trace($"{Name}{StringTable.Get(46004)}{dateTimeOldestEvent}");
                // The matching entity is found again by definition id on the device. Single throws
                // if there is not exactly one such entity, and the cast throws if it is not a
                // LantariaSystemGeneratedEventEntity.
                switch (eventId)
                {
                    case FIRMWARE_STARTED:
                        // Single throws if the device has no event entity with this definition, or
                        // more than one. The cast also throws if the entity is not an
                        // LantariaSystemGeneratedEventEntity.
                        lantariaSystemGeneratedEventItems.Add(new LantariaSystemGeneratedEventItem((LantariaSystemGeneratedEventEntity)_device.EventEntities.Single(e => e.DefinitionId.Equals(XmxEventDefinitionsProvider.FirmwareStarted.Id)), convertedDateTime));
                        break;
                    case CARD_CONFIGURED:
                        lantariaSystemGeneratedEventItems.Add(new LantariaSystemGeneratedEventItem((LantariaSystemGeneratedEventEntity)_device.EventEntities.Single(e => e.DefinitionId.Equals(XmxEventDefinitionsProvider.CardConfigured.Id)), convertedDateTime));
                        break;
                    case ACQUISITION_STARTED:
                        lantariaSystemGeneratedEventItems.Add(new LantariaSystemGeneratedEventItem((LantariaSystemGeneratedEventEntity)_device.EventEntities.Single(e => e.DefinitionId.Equals(XmxEventDefinitionsProvider.AcquisitionStarted.Id)), convertedDateTime));
                        break;
                    case ACQUISITION_STOPPED:
                        lantariaSystemGeneratedEventItems.Add(new LantariaSystemGeneratedEventItem((LantariaSystemGeneratedEventEntity)_device.EventEntities.Single(e => e.DefinitionId.Equals(XmxEventDefinitionsProvider.AcquisitionStopped.Id)), convertedDateTime));
                        break;
                    case CARD_CONFIGURATION_FAILED:
                        lantariaSystemGeneratedEventItems.Add(new LantariaSystemGeneratedEventItem((LantariaSystemGeneratedEventEntity)_device.EventEntities.Single(e => e.DefinitionId.Equals(XmxEventDefinitionsProvider.CardConfigurationFailed.Id)), convertedDateTime));
                        break;
                    case PAIRING_OCCURED:
                        // The first argument is rebuilt as a four-byte address with its bytes
                        // reversed. On a little-endian host, 0x0A000001 gives bytes [01,00,00,0A],
                        // which become 10.0.0.1. The second argument is passed as an
                        // invariant-culture decimal string.
                        byte[] pairingAddressBytes = BitConverter.GetBytes(argument1);
                        lantariaSystemGeneratedEventItems.Add(new LantariaSystemGeneratedEventItem((LantariaSystemGeneratedEventEntity)_device.EventEntities.Single(e => e.DefinitionId.Equals(XmxEventDefinitionsProvider.Paired.Id)), convertedDateTime, new IPAddress(new[] { pairingAddressBytes[3], pairingAddressBytes[2], pairingAddressBytes[1], pairingAddressBytes[0] }).ToString(), argument2.ToString(CultureInfo.InvariantCulture)));
                        break;
                    case UNPAIRING_OCCURED:
                        // Uses the same address and second-argument handling as the pairing case,
                        // but for the not-paired entity.
                        byte[] unpairingAddressBytes = BitConverter.GetBytes(argument1);
                        lantariaSystemGeneratedEventItems.Add(new LantariaSystemGeneratedEventItem((LantariaSystemGeneratedEventEntity)_device.EventEntities.Single(e => e.DefinitionId.Equals(XmxEventDefinitionsProvider.NotPaired.Id)), convertedDateTime, new IPAddress(new[] { unpairingAddressBytes[3], unpairingAddressBytes[2], unpairingAddressBytes[1], unpairingAddressBytes[0] }).ToString(), argument2.ToString(CultureInfo.InvariantCulture)));
                        break;
                    case NTP_SERVER_FOUND:
                        lantariaSystemGeneratedEventItems.Add(new LantariaSystemGeneratedEventItem((LantariaSystemGeneratedEventEntity)_device.EventEntities.Single(e => e.DefinitionId.Equals(XmxEventDefinitionsProvider.SynchronizedWithNtpServer.Id)), convertedDateTime));
                        break;
                    case NTP_SERVER_LOST:
                        lantariaSystemGeneratedEventItems.Add(new LantariaSystemGeneratedEventItem((LantariaSystemGeneratedEventEntity)_device.EventEntities.Single(e => e.DefinitionId.Equals(XmxEventDefinitionsProvider.NotSynchronizedWithNtpServer.Id)), convertedDateTime));
                        break;
                }
            }
        }

        // The returned list holds the events in the order of the device arrays.
        events = lantariaSystemGeneratedEventItems;
        return true;
    }
    #endregion
}
