/*
 * Turns binary packets into timestamped temperature items for one entity, the digital card
 * temperature. The constructor resolves that entity's controller only when the processing block's
 * Active flag is set. Initialize then runs the base packet-description parse, stores the timestamp
 * setter and builds a name-to-element map giving each field's section and byte offset. CreateItems
 * reads the device time from the packet, converts it to server time and snaps it to one second. It
 * emits an item only if that second is later than the last one emitted for the entity, and until
 * the map exists it returns an empty list.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Dms.Driver;
internal class TemperaturesDataParser : PacketDescriptionValidator, IXnpExtractedDataParser
{
    private const string TIMESTAMP_S = "TimeSec";
    private const string TIMESTAMP_NS = "TimeNsec";
    private const string TEMPERATURE_DIGITAL_CARD = "TemperatureDigitalCard";


    public sealed override string Name => "TemperaturesDataParser";

    /// <summary>
    /// Keyed by packet-description field name; it holds an entry only when the block is active and
    /// the controller resolved, and CreateItems skips any name missing here.
    /// </summary>
    private readonly Dictionary<string, IDataProviderDataEntityController> _temperatureEntities = new Dictionary<string, IDataProviderDataEntityController>();
    /// <summary>
    /// Last aligned timestamp sent per name; InitializeMapping seeds each with DateTime.MinValue so
    /// the first packet always passes the strictly-later check.
    /// </summary>
    private readonly Dictionary<string, DateTime> _lastTimestampByEntity = new Dictionary<string, DateTime>();
    private readonly TimeSpan _dataAlignment = TimeSpan.FromSeconds(1);
    private readonly Logger _logger = LoggerProvider.GetLogger(nameof(TemperaturesDataParser));
    private readonly DmsXtranModule _dmsModule;

    private XnpDataTimestampSetter _dataTimestampSetter;

    private Dictionary<string, ValueElement> _configurationMapping;
    private List<string> _packetDescriptionEntityNames;

    public IEnumerable<IDataEntityController> DataEntityControllers => _temperatureEntities.Values;

    public TemperaturesDataParser(DmsXtranModule dmsModule, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) {
        if (dmsModule.TemperatureProcessingBlock == null) {
            throw new ArgumentNullException(nameof(DmsXtranModule.TemperatureProcessingBlock));
        }
        this._dmsModule = dmsModule;
        DmsXtranTemperatureProcessingBlock temperatureProcessingBlock = _dmsModule.TemperatureProcessingBlock;
        // Bitwise test: the Active flag must be set, whatever other flags are combined with it.
        if ((temperatureProcessingBlock.ActivationState & ActivationState.Active) == ActivationState.Active) {
            if (dataProviderEntityControllersProvider.TryGetEntityController(temperatureProcessingBlock.TemperatureDigitalCard.Identifier, out var dataProviderEntityController)) {
                _temperatureEntities.Add("TemperatureDigitalCard", dataProviderEntityController);
            } else {
                // An unresolved entity is only logged; with no entry in _temperatureEntities it
                // never produces items.
                _logger.Error(Name + ": Failed to resolve \"" + temperatureProcessingBlock.TemperatureDigitalCard.Name, Array.Empty<object>());
            }
        }
    }

    public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter) {
        // InitializeMapping reads base.Parser, so the packet description goes to the one-argument
        // overload before the map is built.
        Initialize(packetDescription);
        _dataTimestampSetter = dataTimestampSetter;
        InitializeMapping();
    }

    public XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection) {
        ValueElement valueElement = _configurationMapping["TimeSec"];
        // Seconds and nanoseconds are unsigned 32-bit reads at each element's offset in its
        // section, in the machine's byte order; for example, 10 and 500000000 give XnpDateTime(10,
        // 500000000).
        uint item = BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        ValueElement valueElement2 = _configurationMapping["TimeNsec"];
        uint time_ns = BitConverter.ToUInt32(sectionCollection[valueElement2.Section].Data, valueElement2.DataSizeOffset);
        return new XnpDateTime(item, time_ns);
    }

    public IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> CreateItems(bool allData, XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset) {
        List<Tuple<XnpDateTime, ILantariaDataItem>> list = new List<Tuple<XnpDateTime, ILantariaDataItem>>();
        if (_configurationMapping == null) {
            return list;
        }
        XnpDateTime itemTimestamp = GetItemTimestamp(sectionCollection);
        DateTime dateTime = _dataTimestampSetter.GetTimestamp(itemTimestamp.Time, deviceToServerConversionOffset);
        // Times off the one-second grid are moved onto it by Round, so items carry whole-second
        // timestamps.
        if (!dateTime.IsAlignedOn(_dataAlignment)) {
            dateTime = dateTime.Round(_dataAlignment);
        }
        foreach (string packetDescriptionEntityName in _packetDescriptionEntityNames) {
            // An item is sent only for a resolved entity that is in use (or when allData asks for
            // all) and whose aligned second is strictly later than the last one sent, so two
            // packets that align to the same second yield one item.
            if (_temperatureEntities.ContainsKey(packetDescriptionEntityName) && (allData || IsItemUsed(packetDescriptionEntityName)) && dateTime > _lastTimestampByEntity[packetDescriptionEntityName]) {
                // The tuple keeps the raw device timestamp, while the item carries the converted,
                // aligned server time.
                list.Add(new Tuple<XnpDateTime, ILantariaDataItem>(itemTimestamp, CreateItem(sectionCollection, dateTime, packetDescriptionEntityName)));
                _lastTimestampByEntity[packetDescriptionEntityName] = dateTime;
            }
        }
        return list;
    }

    private bool IsItemUsed(string identifier) {
        // Throws if the name is absent; CreateItems tests ContainsKey first and && stops there, so
        // from that caller the lookup always finds it.
        return _temperatureEntities[identifier].IsUsed;
    }

    private DmsScalarDataItem CreateItem(XnpSectionCollection sectionCollection, DateTime timestamp, string identifier) {
        ValueElement valueElement = _configurationMapping[identifier];
        // The temperature is a 32-bit float read at the element's byte offset.
        float value = BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        _logger.Trace($"{Name}: Sending item {timestamp}", Array.Empty<object>());
        // The cast throws InvalidCastException if the resolved controller's entity is of another
        // type.
        return new DmsScalarDataItem((DmsXtranDeviceScalarDataEntity)_temperatureEntities[identifier].Entity, timestamp, value, DmsDataFlags.None, null) {
            SeverityLevel = SeverityLevel.NotApplicable
        };
    }

    private void InitializeMapping() {
        try {
            DmsXtranTemperatureProcessingBlock temperatureProcessingBlock = _dmsModule.TemperatureProcessingBlock;
            if ((temperatureProcessingBlock.ActivationState & ActivationState.Active) == ActivationState.Active) {
                _configurationMapping = new Dictionary<string, ValueElement>(3) {
                    {
                        "TimeSec",
                        base.Parser.GetDataBlockValueElement("TimeSec")
                    },
                    {
                        "TimeNsec",
                        base.Parser.GetDataBlockValueElement("TimeNsec")
                    },
                    {
                        "TemperatureDigitalCard",
                        base.Parser.GetDataBlockValueElement("TemperatureDigitalCard")
                    }
                };
                _packetDescriptionEntityNames = new List<string> { "TemperatureDigitalCard" };
                // Clearing first lets a repeated Initialize reseed without duplicate-key errors
                // and restarts the strictly-later check for every name.
                _lastTimestampByEntity.Clear();
                foreach (string packetDescriptionEntityName in _packetDescriptionEntityNames) {
                    _lastTimestampByEntity.Add(packetDescriptionEntityName, DateTime.MinValue);
                }
            }
        } catch (Exception inner) {
            // Exceptions that ExceptionHelper.IsUnwrappable accepts are rethrown unchanged with
            // their stack; every other failure while building the map is wrapped in a
            // FormatException.
            if (ExceptionHelper.IsUnwrappable(inner)) {
                throw;
            }
            throw new FormatException("Packet description malformed, failed to parse temperature to value.", inner);
        }
    }
}
