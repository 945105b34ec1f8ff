/*
 * Reads event records out of an XNP section collection and turns them into system-generated event
 * items, each paired with the insertion timestamp it carried. The constructor builds a map from
 * numeric event id to entity controller for the device's event entities, using a static table from
 * definition Guid to id. Initialize must run with the packet description before Read. It resolves
 * the named data-block arrays and the value elements that hold their size and offsets. Read then
 * walks those parallel arrays of 4-byte values and hands each wanted record to the subclass's
 * GenerateEventItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;
using ch.AlraBex.Lantaria.Driver;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;


namespace ch.AlraBex.Lantaria.Dms.Driver;

internal abstract class EventsDataParser : PacketDescriptionValidator, IXnpEventsDataParser
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType?.FullName);

    /// <summary>
    /// Names of the data-block array elements that Initialize looks up in the packet description.
    /// Each one is a parallel array, and the same index in every array describes the same event.
    /// </summary>
    protected const string INSERTION_TIMESTAMP_S = "InsertionTimestampsS";
    protected const string INSERTION_TIMESTAMP_NS = "InsertionTimestampsNs";
    protected const string OCCURENCE_TIMESTAMP_S = "OccurrenceTimestampsS";
    protected const string OCCURENCE_TIMESTAMP_NS = "OccurrenceTimestampsNs";
    protected const string EVENT_IDS = "EventIds";
    protected const string ARGS_1 = "Argument1";
    protected const string ARGS_2 = "Argument2";
    protected const string ARGS_3 = "Argument3";

    /// <summary>
    /// Numeric event ids as they appear in the EventIds array and as keys of EventEntityReference.
    /// Several are a base plus a small step: PTP_MASTER is (1 &lt;&lt; 17) + 1 = 131073,
    /// MAXIMUM_CONNECTIONS is (3 &lt;&lt; 16) + 2 = 196610, and SENSOR_OK_STATUS_CHANGED is
    /// SENSOR_POWER_SUPPLY + 1.
    /// </summary>
    protected const uint OPERATING_MODE_CHANGE = 1 << 16;
    protected const uint PTP_SYNCH = 1 << 17;
    protected const uint PTP_MASTER = (1 << 17) + 1;
    protected const uint GLOBAL_SYNCH = (1 << 17) + 16;
    protected const uint CONNECTION_CHANGE_ON_XNP_MAIN_SERVICE = 3 << 16;
    protected const uint MAXIMUM_CONNECTIONS = (3 << 16) + 2;
    protected const uint NEW_PAIRING = (3 << 16) + 3;
    protected const uint UNPAIRING = (3 << 16) + 4;
    protected const uint CONFIGURATION_CHANGED = (1 << 16) + 1;
    protected const uint DSI_CHANGED = 0x120000;
    protected const uint SENSOR_POWER_SUPPLY = 0x130000;
    protected const uint BIT_FAILED_EVENT = 0x40000;
    protected const uint SENSOR_OK_STATUS_CHANGED = 0x130001; // 1245185
    protected const uint LED_CHANGED = (5 << 16);
    protected const uint INCOMPATIBILITY = 0x140000;
    protected const uint SENSOR_BYPASS_STATUS_CHANGED = 0x130002; // 1245186
    protected const uint ETHERNET_PORT_LINK = 0x100000;
    protected const uint RELAY_ENERGIZED_STATUS = 0x110000;
    protected const uint LOGICAL_FUNCTION_STATUS_CHANGED = 0x200000;
    protected const uint SEVERITY_CHANGED = 0x210000;

    /// <summary>
    /// Set only as the last step of a successful Initialize, and CheckInitialization makes Read
    /// throw until then.
    /// </summary>
    private bool _initialized;
    private ArrayElement _eventIdsArrayElement;
    private ArrayElement _args1ArrayElement;
    private ArrayElement _args2ArrayElement;
    private ArrayElement _args3ArrayElement;
    private ArrayElement _insertionTimestampSArrayElement;
    private ArrayElement _insertionTimestampNsArrayElement;
    private ArrayElement _occurrenceTimestampSArrayElement;
    private ArrayElement _occurrenceTimestampNsArrayElement;
    /// <summary>
    /// Keyed by the SizeRef and OffsetRef names of the array elements and filled in Initialize.
    /// Read looks up every entry by the same keys, so a name missing from this map would make Read
    /// throw KeyNotFoundException.
    /// </summary>
    private Dictionary<string, ValueElement> _configurationMapping;
    private XnpDataTimestampSetter _dataTimestampSetter;


    protected IDevice Device { get; }
    /// <summary>
    /// Keyed by the numeric event id resolved through _eventDefinitions, and filled only in the
    /// constructor.
    /// </summary>
    protected Dictionary<uint, IEventEntityController> EventEntityReference { get; }

    public IEnumerable<IEventEntityController> EventEntityControllers
    {
        // Returns an array snapshot of the controllers, so callers cannot modify the dictionary
        // through it.
        get { return EventEntityReference.Select(e => e.Value).ToArray(); }
    }

    /// <summary>
    /// Builds the item for one record. The raw device occurrence time and its converted form are
    /// both passed in. Returning null drops the record from Read's result without logging it.
    /// </summary>
    protected abstract LantariaSystemGeneratedEventItem GenerateEventItem(uint eventId, DateTime occurenceTimestamp,
        DateTime convertedOccurenceTimestamp, uint argument1,
        uint argument2, uint argument3);

    /// <summary>
    /// Only event entities whose DefinitionId appears here are tracked. Each definition Guid is
    /// translated to the numeric id the device writes into the EventIds array.
    /// </summary>
    private static readonly IReadOnlyDictionary<Guid, uint> _eventDefinitions = new Dictionary<Guid, uint>
    {
        {DmsEventDefinitionsProvider.OperatingModeChange.Id, OPERATING_MODE_CHANGE},
        {DmsEventDefinitionsProvider.PtpSynch.Id, PTP_SYNCH},
        {DmsEventDefinitionsProvider.GlobalSynch.Id, GLOBAL_SYNCH},
        {DmsEventDefinitionsProvider.PtpMaster.Id, PTP_MASTER},
        {DmsEventDefinitionsProvider.ConnectionChangeOnXnpMainService.Id, CONNECTION_CHANGE_ON_XNP_MAIN_SERVICE},
        {DmsEventDefinitionsProvider.MaximumConnections.Id, MAXIMUM_CONNECTIONS},
        {DmsEventDefinitionsProvider.NewPairing.Id, NEW_PAIRING},
        {DmsEventDefinitionsProvider.BitFailedEvent.Id, BIT_FAILED_EVENT},
        {DmsEventDefinitionsProvider.ConfigurationChanged.Id, CONFIGURATION_CHANGED},
        {DmsEventDefinitionsProvider.EthernetPortLink.Id, ETHERNET_PORT_LINK},
        {DmsEventDefinitionsProvider.RelayEnergizedStatus.Id, RELAY_ENERGIZED_STATUS},
        {DmsEventDefinitionsProvider.DsiStatusChanged.Id, DSI_CHANGED},
        {DmsEventDefinitionsProvider.SensorPowerSupply.Id, SENSOR_POWER_SUPPLY},
        {DmsEventDefinitionsProvider.SensorOk.Id, SENSOR_OK_STATUS_CHANGED},
        {DmsEventDefinitionsProvider.SensorBypass.Id, SENSOR_BYPASS_STATUS_CHANGED},
        {DmsEventDefinitionsProvider.LogicalFunctionChanged.Id, LOGICAL_FUNCTION_STATUS_CHANGED},
        {DmsEventDefinitionsProvider.SeverityChanged.Id, SEVERITY_CHANGED},
        {DmsEventDefinitionsProvider.LedChanged.Id, LED_CHANGED},
        {DmsEventDefinitionsProvider.Incompatibility.Id, INCOMPATIBILITY},
        {DmsEventDefinitionsProvider.UnPairing.Id, UNPAIRING},
    };


    protected EventsDataParser(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
    {
        Device = device;
        EventEntityReference = new Dictionary<uint, IEventEntityController>();

        // Entities with definitions not in the table are skipped silently. Entities whose
        // controller cannot be found are logged as errors and left out, so Read later treats their
        // ids as unknown.
        foreach (var eventEntity in device.EventEntities)
        {
            if (_eventDefinitions.ContainsKey(eventEntity.DefinitionId))
            {
                IDataProviderEventEntityController entityController;

                if (dataProviderEntityControllersProvider.TryGetEntityController(eventEntity.Identifier, out entityController))
                    EventEntityReference.Add(_eventDefinitions[eventEntity.DefinitionId], entityController);
                else
                    _logger.Error("Could not retrieve entity controller of following event entity: " + eventEntity.Name);
            }
        }
    }

    public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
    {
        // The base class parses the description first, so that Parser is available for the lookups
        // below.
        base.Initialize(packetDescription);

        try
        {
            _dataTimestampSetter = dataTimestampSetter;
            _args1ArrayElement = Parser.GetDataBlockArrayElement(ARGS_1);
            _args2ArrayElement = Parser.GetDataBlockArrayElement(ARGS_2);
            _args3ArrayElement = Parser.GetDataBlockArrayElement(ARGS_3);
            _eventIdsArrayElement = Parser.GetDataBlockArrayElement(EVENT_IDS);
            _insertionTimestampSArrayElement = Parser.GetDataBlockArrayElement(INSERTION_TIMESTAMP_S);
            _insertionTimestampNsArrayElement = Parser.GetDataBlockArrayElement(INSERTION_TIMESTAMP_NS);
            _occurrenceTimestampSArrayElement = Parser.GetDataBlockArrayElement(OCCURENCE_TIMESTAMP_S);
            _occurrenceTimestampNsArrayElement = Parser.GetDataBlockArrayElement(OCCURENCE_TIMESTAMP_NS);

            // Only the EventIds array's SizeRef is stored. Read uses that single count for every
            // array, so all eight arrays are expected to have the same length.
            _configurationMapping = new Dictionary<string, ValueElement>
                                       {
                                           {_eventIdsArrayElement.SizeRef, Parser.GetDataBlockValueElement(_eventIdsArrayElement.SizeRef)},
                                           {_eventIdsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_eventIdsArrayElement.OffsetRef)},
                                           {_insertionTimestampSArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_insertionTimestampSArrayElement.OffsetRef)},
                                           {_insertionTimestampNsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_insertionTimestampNsArrayElement.OffsetRef)},
                                           {_occurrenceTimestampSArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_occurrenceTimestampSArrayElement.OffsetRef)},
                                           {_occurrenceTimestampNsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_occurrenceTimestampNsArrayElement.OffsetRef)},
                                           {_args1ArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_args1ArrayElement.OffsetRef)},
                                           {_args2ArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_args2ArrayElement.OffsetRef)},
                                           {_args3ArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_args3ArrayElement.OffsetRef)},
                                       };
        }
        catch (Exception e)
        {
            // Exceptions that ExceptionHelper marks as unwrappable are rethrown unchanged. Any
            // other lookup failure becomes a FormatException, and in both cases _initialized stays
            // false.
            if (ExceptionHelper.IsUnwrappable(e))
                throw;

            throw new FormatException("Cannot retrieve information from packet description", e);
        }

        _initialized = true;
    }


    /// <summary>
    /// Returns a fully built list rather than a lazy sequence. The first tuple item is the record's
    /// insertion timestamp, and the second is the generated event item.
    /// </summary>
    public IEnumerable<Tuple<XnpDateTime, ILantariaSystemGeneratedEventItem>> Read(XnpSectionCollection sectionCollection)
    {
        CheckInitialization();

        var eventIdsSizeElement = _configurationMapping[_eventIdsArrayElement.SizeRef];
        var eventIdsOffsetElement = _configurationMapping[_eventIdsArrayElement.OffsetRef];
        var insertionTimestampsOffsetElement = _configurationMapping[_insertionTimestampSArrayElement.OffsetRef];
        var insertionTimestampsNsOffsetElement = _configurationMapping[_insertionTimestampNsArrayElement.OffsetRef];
        var occurrenceTimestampsOffsetElement = _configurationMapping[_occurrenceTimestampSArrayElement.OffsetRef];
        var occurrenceTimestampsNsOffsetElement = _configurationMapping[_occurrenceTimestampNsArrayElement.OffsetRef];
        var args1OffsetElement = _configurationMapping[_args1ArrayElement.OffsetRef];
        var args2OffsetElement = _configurationMapping[_args2ArrayElement.OffsetRef];
        var args3OffsetElement = _configurationMapping[_args3ArrayElement.OffsetRef];

        // The number of records is read as a little-endian-or-platform-order UInt32 at the size
        // element's DataSizeOffset within that element's section data.
        var length = BitConverter.ToUInt32(sectionCollection[eventIdsSizeElement.Section].Data, eventIdsSizeElement.DataSizeOffset);

        // Stored offsets count 4-byte words, so they are multiplied by 4 to get a byte index into
        // the section data. For example, a stored offset of 3 gives byte 12. The cast to int
        // happens before the multiplication.
        var eventIdsOffsetSafeElement = (int)BitConverter.ToUInt32(sectionCollection[eventIdsOffsetElement.Section].Data, eventIdsOffsetElement.DataSizeOffset) * 4;
        var insertionTimestampsOffsetSafeElement =
            (int)BitConverter.ToUInt32(sectionCollection[insertionTimestampsOffsetElement.Section].Data,
                insertionTimestampsOffsetElement.DataSizeOffset) * 4;
        var insertionTimestampsNsOffsetSafeElement =
            (int)BitConverter.ToUInt32( sectionCollection[insertionTimestampsNsOffsetElement.Section].Data,
                insertionTimestampsNsOffsetElement.DataSizeOffset) * 4;
        var occurrenceTimestampsOffsetSafeElement =
            (int)BitConverter.ToUInt32(sectionCollection[occurrenceTimestampsOffsetElement.Section].Data,
                occurrenceTimestampsOffsetElement.DataSizeOffset) * 4;
        var occurrenceTimestampsNsOffsetSafeElement =
            (int)BitConverter.ToUInt32(sectionCollection[occurrenceTimestampsNsOffsetElement.Section].Data,
                occurrenceTimestampsNsOffsetElement.DataSizeOffset) * 4;
        var args1OffsetSafeElement = (int)BitConverter.ToUInt32(sectionCollection[args1OffsetElement.Section].Data, args1OffsetElement.DataSizeOffset) * 4;
        var args2OffsetSafeElement = (int)BitConverter.ToUInt32(sectionCollection[args2OffsetElement.Section].Data, args2OffsetElement.DataSizeOffset) * 4;
        var args3OffsetSafeElement = (int)BitConverter.ToUInt32(sectionCollection[args3OffsetElement.Section].Data, args3OffsetElement.DataSizeOffset) * 4;

        var results = new List<Tuple<XnpDateTime, ILantariaSystemGeneratedEventItem>>();
        // Runs length times, even when length is zero, in which case an empty list is returned.
        for (var i = 0; i < length; i++)
        {
            var eventId = BitConverter.ToUInt32(sectionCollection[eventIdsOffsetElement.Section].Data, eventIdsOffsetSafeElement);

            IEventEntityController deviceEntityController;
            // A record is read in full only when its id maps to a controller whose IsUsed is true.
            // Known ids with unused controllers are skipped silently.
            if (EventEntityReference.TryGetValue(eventId, out deviceEntityController) && deviceEntityController.IsUsed)
            {
                var insertionTimestampSValue = BitConverter.ToUInt32(sectionCollection[insertionTimestampsOffsetElement.Section].Data, insertionTimestampsOffsetSafeElement);
                var insertionTimestampNsValue = BitConverter.ToUInt32(sectionCollection[insertionTimestampsNsOffsetElement.Section].Data, insertionTimestampsNsOffsetSafeElement);

               // The insertion timestamp is kept as an XnpDateTime and returned with the item
               // rather than passed to GenerateEventItem.
               var insertionTimestamp = new XnpDateTime(insertionTimestampSValue, insertionTimestampNsValue);

                var occurrenceTimestampSValue = BitConverter.ToUInt32(sectionCollection[occurrenceTimestampsOffsetElement.Section].Data, occurrenceTimestampsOffsetSafeElement);
                var occurrenceTimestampNsValue = BitConverter.ToUInt32(sectionCollection[occurrenceTimestampsNsOffsetElement.Section].Data,  occurrenceTimestampsNsOffsetSafeElement);

                // The device-clock occurrence time is converted through the clock converter
                // supplied to Initialize. Both values go to GenerateEventItem and appear in the
                // trace log.
                var occurrenceTimestampDevice = DateTimeExtensions.Create(occurrenceTimestampSValue, occurrenceTimestampNsValue);
                var occurrenceTimestampConverted = _dataTimestampSetter.ClockConverter.ConvertFromDevice(occurrenceTimestampDevice);

                var argument1 = BitConverter.ToUInt32(sectionCollection[args1OffsetElement.Section].Data, args1OffsetSafeElement);
                var argument2 = BitConverter.ToUInt32(sectionCollection[args2OffsetElement.Section].Data, args2OffsetSafeElement);
                var argument3 = BitConverter.ToUInt32(sectionCollection[args3OffsetElement.Section].Data, args3OffsetSafeElement);

                var eventItem = GenerateEventItem(eventId, occurrenceTimestampDevice, occurrenceTimestampConverted, argument1, argument2, argument3);

                if (eventItem != null)
                {
                    _logger.Trace("EventsDataParser [{0}] - ID:[{1}] OccurenceTimestamp:[{2}] ConvertedOccurenceTimestamp:[{3}]", Device.Name, eventId, occurrenceTimestampDevice, occurrenceTimestampConverted);
                    results.Add(new Tuple<XnpDateTime, ILantariaSystemGeneratedEventItem>(insertionTimestamp, eventItem));
                }
            }
            else if (!EventEntityReference.ContainsKey(eventId))
            {
                _logger.Warning("EventsDataParser [{0}] - Unknow event generated by the device EventId:[{1}]", Device.Name, eventId);
            }
            // Every cursor advances by one 4-byte slot on every iteration, whatever branch ran.
            // This keeps each array aligned on the same record index, so skipped records do not
            // shift the later ones.
            eventIdsOffsetSafeElement += 4;
            insertionTimestampsOffsetSafeElement += 4;
            insertionTimestampsNsOffsetSafeElement += 4;
            occurrenceTimestampsOffsetSafeElement += 4;
            occurrenceTimestampsNsOffsetSafeElement += 4;
            args1OffsetSafeElement += 4;
            args2OffsetSafeElement += 4;
            args3OffsetSafeElement += 4;
        }
        return results;
    }

    private void CheckInitialization()
    {
        // Guards Read against running before Initialize has resolved the array elements and the
        // timestamp setter.
        if (!_initialized)
            throw new ApplicationException("EventsDataParser not yet initialized");
    }
}
