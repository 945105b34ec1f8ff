using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal partial class XmcInternalEventsValidator
    {
        public bool TryRead(XnpSectionCollection sectionCollection, out IEnumerable<ILantariaSystemGeneratedEventItem> events, out DateTime lastEventRead)
        {
            lastEventRead = default(DateTime);

            ValueElement eventIdsSizeValue = _configurationMapping[_eventIdsArrayElement.SizeRef];
            ValueElement eventIdsOffsetValue = _configurationMapping[_eventIdsArrayElement.OffsetRef];
            ValueElement insertionTimestampsSOffsetValue = _configurationMapping[_insertionTimestampSArrayElement.OffsetRef];
            ValueElement insertionTimestampsNsOffsetValue = _configurationMapping[_insertionTimestampNsArrayElement.OffsetRef];
            ValueElement occurrenceTimestampsSOffsetValue = _configurationMapping[_occurrenceTimestampSArrayElement.OffsetRef];
            ValueElement occurrenceTimestampsNsOffsetValue = _configurationMapping[_occurrenceTimestampNsArrayElement.OffsetRef];
            ValueElement arg1OffsetValue = _configurationMapping[_args1ArrayElement.OffsetRef];
            ValueElement arg2OffsetValue = _configurationMapping[_args2ArrayElement.OffsetRef];

            uint eventsCount = BitConverter.ToUInt32(sectionCollection[eventIdsSizeValue.Section].Data, eventIdsSizeValue.DataSizeOffset);
            if (eventsCount == 0)
            {
                events = null;
                return false;
            }

            int eventIdOffset = (int)BitConverter.ToUInt32(sectionCollection[eventIdsOffsetValue.Section].Data, eventIdsOffsetValue.DataSizeOffset) * sizeof(uint);
            int insertionTimestampSOffset = (int)BitConverter.ToUInt32(sectionCollection[insertionTimestampsSOffsetValue.Section].Data, insertionTimestampsSOffsetValue.DataSizeOffset) * sizeof(uint);
            int insertionTimestampNsOffset = (int)BitConverter.ToUInt32(sectionCollection[insertionTimestampsNsOffsetValue.Section].Data, insertionTimestampsNsOffsetValue.DataSizeOffset) * sizeof(uint);
            int occurrenceTimestampSOffset = (int)BitConverter.ToUInt32(sectionCollection[occurrenceTimestampsSOffsetValue.Section].Data, occurrenceTimestampsSOffsetValue.DataSizeOffset) * sizeof(uint);
            int occurrenceTimestampNsOffset = (int)BitConverter.ToUInt32(sectionCollection[occurrenceTimestampsNsOffsetValue.Section].Data, occurrenceTimestampsNsOffsetValue.DataSizeOffset) * sizeof(uint);
            int arg1Offset = (int)BitConverter.ToUInt32(sectionCollection[arg1OffsetValue.Section].Data, arg1OffsetValue.DataSizeOffset) * sizeof(uint);
            int arg2Offset = (int)BitConverter.ToUInt32(sectionCollection[arg2OffsetValue.Section].Data, arg2OffsetValue.DataSizeOffset) * sizeof(uint);

            List<ILantariaSystemGeneratedEventItem> items = new List<ILantariaSystemGeneratedEventItem>();
            for (int i = 0; i < eventsCount; i++,
                eventIdOffset += sizeof(uint),
                insertionTimestampSOffset += sizeof(uint),
                insertionTimestampNsOffset += sizeof(uint),
                occurrenceTimestampSOffset += sizeof(uint),
                occurrenceTimestampNsOffset += sizeof(uint),
                arg1Offset += sizeof(uint),
                arg2Offset += sizeof(uint))
            {
                uint eventId = BitConverter.ToUInt32(sectionCollection[eventIdsOffsetValue.Section].Data, eventIdOffset);
                uint insertionTimestampS = BitConverter.ToUInt32(sectionCollection[insertionTimestampsSOffsetValue.Section].Data, insertionTimestampSOffset);
                uint insertionTimestampNs = BitConverter.ToUInt32(sectionCollection[insertionTimestampsNsOffsetValue.Section].Data, insertionTimestampNsOffset);
                DateTime insertionTimestamp = DateTimeExtensions.Create(insertionTimestampS, insertionTimestampNs);
                if (insertionTimestamp > lastEventRead)
                {
                    lastEventRead = insertionTimestamp;
                }

                if (!_eventEntityReference.TryGetValue(eventId, out IEventEntityController eventEntityController) || !eventEntityController.IsUsed)
                {
                    continue;
                }

                uint occurrenceTimestampS = BitConverter.ToUInt32(sectionCollection[occurrenceTimestampsSOffsetValue.Section].Data, occurrenceTimestampSOffset);
                uint occurrenceTimestampNs = BitConverter.ToUInt32(sectionCollection[occurrenceTimestampsNsOffsetValue.Section].Data, occurrenceTimestampNsOffset);
                DateTime occurrenceTimestamp = _dataTimestampSetter.ClockConverter.ConvertFromDevice(DateTimeExtensions.Create(occurrenceTimestampS, occurrenceTimestampNs));
                uint argument1 = BitConverter.ToUInt32(sectionCollection[arg1OffsetValue.Section].Data, arg1Offset);
                uint argument2 = BitConverter.ToUInt32(sectionCollection[arg2OffsetValue.Section].Data, arg2Offset);

                switch (eventId)
                {
                    case FIRMWARE_STARTED:
                        items.Add(CreateItem(XmcEventDefinitionsProvider.FirmwareStarted.Id, occurrenceTimestamp));
                        break;
                    case CARD_CONFIGURED:
                        items.Add(CreateItem(XmcEventDefinitionsProvider.CardConfigured.Id, occurrenceTimestamp));
                        break;
                    case ACQUISITION_STARTED:
                        items.Add(CreateItem(XmcEventDefinitionsProvider.AcquisitionStarted.Id, occurrenceTimestamp));
                        break;
                    case ACQUISITION_STOPPED:
                        items.Add(CreateItem(XmcEventDefinitionsProvider.AcquisitionStopped.Id, occurrenceTimestamp));
                        break;
                    case CARD_CONFIGURATION_FAILED:
                        items.Add(CreateItem(XmcEventDefinitionsProvider.CardConfigurationFailed.Id, occurrenceTimestamp));
                        break;
                    case PAIRING_OCCURED:
                        items.Add(CreateItem(XmcEventDefinitionsProvider.Paired.Id, occurrenceTimestamp, ToIpAddress(argument1), argument2.ToString(CultureInfo.InvariantCulture)));
                        break;
                    case UNPAIRING_OCCURED:
                        items.Add(CreateItem(XmcEventDefinitionsProvider.NotPaired.Id, occurrenceTimestamp, ToIpAddress(argument1), argument2.ToString(CultureInfo.InvariantCulture)));
                        break;
                    case NTP_SERVER_FOUND:
                        items.Add(CreateItem(XmcEventDefinitionsProvider.SynchronizedWithNtpServer.Id, occurrenceTimestamp));
                        break;
                    case NTP_SERVER_LOST:
                        items.Add(CreateItem(XmcEventDefinitionsProvider.NotSynchronizedWithNtpServer.Id, occurrenceTimestamp));
                        break;
                }
            }

            events = items;
            return true;
        }

        private ILantariaSystemGeneratedEventItem CreateItem(Guid definitionId, DateTime timestamp, params string[] arguments)
        {
            ILantariaSystemGeneratedEventEntity entity = (ILantariaSystemGeneratedEventEntity)_device.EventEntities.Single(e => e.DefinitionId.Equals(definitionId));
            return new LantariaSystemGeneratedEventItem(entity, timestamp, arguments);
        }

        private static string ToIpAddress(uint address)
        {
            byte[] bytes = BitConverter.GetBytes(address);
            return new IPAddress(new[] { bytes[3], bytes[2], bytes[1], bytes[0] }).ToString();
        }
    }
}
