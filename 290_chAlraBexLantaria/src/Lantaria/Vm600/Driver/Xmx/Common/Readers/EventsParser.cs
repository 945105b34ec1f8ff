using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xnp.Xmx.PacketDescription;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers
{
    internal class EventsParser : XmxPacketDescriptionValidator
    {
        private const uint FIRMWARE_STARTED = 0x00000001;
        private const uint CARD_CONFIGURED = 0x00000002;
        private const uint CARD_CONFIGURATION_FAILED = 0x00000003;
        private const uint ACQUISITION_STARTED = 0x00000004;
        private const uint ACQUISITION_STOPPED = 0x00000005;
        private const uint IP_ADDRESS_NOT_ACCESSIBLE = 0x00000006;
        private const uint IP_ADDRESS_ACCESSIBLE = 0x00000007;
        private const uint SYNCHRONIZED_WITH_NTP_SERVER = 0x00000008;
        private const uint NOT_SYNCHRONIZED_WITH_NTP_SERVER = 0x00000009;
        private const uint PAIRED = 0x0000000A;
        private const uint NOT_PAIRED = 0x0000000B;

        private const string TIMESTAMP_S = "TimestampsS";
        private const string TIMESTAMP_NS = "TimestampsNs";
        private const string EVENT_IDS = "EventIds";

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(EventsParser));

        private static readonly Dictionary<uint, Guid> _eventDefinitionsById = new Dictionary<uint, Guid>
        {
            { FIRMWARE_STARTED, XmxEventDefinitionsProvider.FirmwareStarted.Id },
            { CARD_CONFIGURED, XmxEventDefinitionsProvider.CardConfigured.Id },
            { CARD_CONFIGURATION_FAILED, XmxEventDefinitionsProvider.CardConfigurationFailed.Id },
            { ACQUISITION_STARTED, XmxEventDefinitionsProvider.AcquisitionStarted.Id },
            { ACQUISITION_STOPPED, XmxEventDefinitionsProvider.AcquisitionStopped.Id },
            { IP_ADDRESS_NOT_ACCESSIBLE, XmxEventDefinitionsProvider.IpAddressNotAccessible.Id },
            { IP_ADDRESS_ACCESSIBLE, XmxEventDefinitionsProvider.IpAddressAccessible.Id },
            { SYNCHRONIZED_WITH_NTP_SERVER, XmxEventDefinitionsProvider.SynchronizedWithNtpServer.Id },
            { NOT_SYNCHRONIZED_WITH_NTP_SERVER, XmxEventDefinitionsProvider.NotSynchronizedWithNtpServer.Id },
            { PAIRED, XmxEventDefinitionsProvider.Paired.Id },
            { NOT_PAIRED, XmxEventDefinitionsProvider.NotPaired.Id }
        };

        private readonly IDevice _device;
        private readonly Dictionary<Guid, (ILantariaSystemGeneratedEventEntity Entity, IEventEntityController Controller)> _eventEntitiesByDefinitionId = new Dictionary<Guid, (ILantariaSystemGeneratedEventEntity, IEventEntityController)>();
        private ArrayElement _timestampSArrayElement;
        private ArrayElement _timestampNsArrayElement;
        private ArrayElement _eventIdsArrayElement;
        private Dictionary<string, ValueElement> _configurationMapping;
        private XnpDataTimestampSetter _dataTimestampSetter;
        private bool _initialized;

        public override string Name => nameof(EventsParser);

        public IEnumerable<IEventEntityController> EventEntityControllers => _eventEntitiesByDefinitionId.Values.Select(e => e.Controller).ToArray();

        public EventsParser(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            _device = device ?? throw new ArgumentNullException(nameof(device));
            foreach (ILantariaSystemGeneratedEventEntity eventEntity in device.GetEventEntities().OfType<ILantariaSystemGeneratedEventEntity>().Where(e => e.IsEntityActive))
            {
                if (!_eventDefinitionsById.ContainsValue(eventEntity.DefinitionId) || _eventEntitiesByDefinitionId.ContainsKey(eventEntity.DefinitionId))
                {
                    continue;
                }
                if (!dataProviderEntityControllersProvider.TryGetEntityController(eventEntity.Identifier, out IDataProviderEventEntityController entityController))
                {
                    _logger.Error("Creation of the event entity controller \"{0}\" failed", eventEntity.Name);
                    continue;
                }
                _eventEntitiesByDefinitionId.Add(eventEntity.DefinitionId, (eventEntity, entityController));
            }
        }

        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            base.Initialize(packetDescription);
            _dataTimestampSetter = dataTimestampSetter;
            try
            {
                _timestampSArrayElement = Parser.GetDataBlockArrayElement(TIMESTAMP_S);
                _timestampNsArrayElement = Parser.GetDataBlockArrayElement(TIMESTAMP_NS);
                _eventIdsArrayElement = Parser.GetDataBlockArrayElement(EVENT_IDS);
                _configurationMapping = new Dictionary<string, ValueElement>
                {
                    { _timestampSArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_timestampSArrayElement.OffsetRef) },
                    { _timestampNsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_timestampNsArrayElement.OffsetRef) },
                    { _eventIdsArrayElement.SizeRef, Parser.GetDataBlockValueElement(_eventIdsArrayElement.SizeRef) },
                    { _eventIdsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_eventIdsArrayElement.OffsetRef) }
                };
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }
                throw new FormatException("The XMx events packet description does not contain the expected information.", ex);
            }
            _initialized = true;
        }

        public bool TryRead(XnpSectionCollection sectionCollection, out IEnumerable<ILantariaSystemGeneratedEventItem> eventItems, out DateTime maxTimestamp)
        {
            if (!_initialized)
            {
                throw new ApplicationException("Data parser uninitialized. Private variables have not been set.");
            }
            ValueElement timestampSValueElement = _configurationMapping[_timestampSArrayElement.OffsetRef];
            ValueElement timestampNsValueElement = _configurationMapping[_timestampNsArrayElement.OffsetRef];
            ValueElement eventsSizeValueElement = _configurationMapping[_eventIdsArrayElement.SizeRef];
            ValueElement eventIdsOffsetValueElement = _configurationMapping[_eventIdsArrayElement.OffsetRef];
            int timestampSOffset = (int)BitConverter.ToUInt32(sectionCollection[timestampSValueElement.Section].Data, timestampSValueElement.DataSizeOffset) * 4;
            int timestampNsOffset = (int)BitConverter.ToUInt32(sectionCollection[timestampNsValueElement.Section].Data, timestampNsValueElement.DataSizeOffset) * 4;
            uint eventsCount = BitConverter.ToUInt32(sectionCollection[eventsSizeValueElement.Section].Data, eventsSizeValueElement.DataSizeOffset);
            int eventIdsOffset = (int)BitConverter.ToUInt32(sectionCollection[eventIdsOffsetValueElement.Section].Data, eventIdsOffsetValueElement.DataSizeOffset) * 4;
            List<ILantariaSystemGeneratedEventItem> items = new List<ILantariaSystemGeneratedEventItem>();
            maxTimestamp = DateTime.MinValue;
            for (int i = 0; i < eventsCount; i++)
            {
                uint eventId = BitConverter.ToUInt32(sectionCollection[_eventIdsArrayElement.Section].Data, eventIdsOffset);
                uint timeS = BitConverter.ToUInt32(sectionCollection[_timestampSArrayElement.Section].Data, timestampSOffset);
                uint timeNs = BitConverter.ToUInt32(sectionCollection[_timestampNsArrayElement.Section].Data, timestampNsOffset);
                DateTime deviceTimestamp = DateTimeExtensions.Create(timeS, timeNs);
                if (deviceTimestamp > maxTimestamp)
                {
                    maxTimestamp = deviceTimestamp;
                }
                if (_eventDefinitionsById.TryGetValue(eventId, out Guid definitionId) && _eventEntitiesByDefinitionId.TryGetValue(definitionId, out var eventEntity) && eventEntity.Controller.IsUsed)
                {
                    DateTime timestamp = _dataTimestampSetter.ClockConverter.ConvertFromDevice(deviceTimestamp);
                    items.Add(new LantariaSystemGeneratedEventItem(eventEntity.Entity, timestamp));
                    _logger.Trace("Event for \"{0}\", event id: \"{1}\", timestamp from device \"{2}\" converted to \"{3}\"", _device.Name, eventId, deviceTimestamp, timestamp);
                }
                timestampSOffset += 4;
                timestampNsOffset += 4;
                eventIdsOffset += 4;
            }
            eventItems = items;
            return eventsCount > 0;
        }
    }
}
