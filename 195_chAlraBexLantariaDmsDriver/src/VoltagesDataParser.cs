/*
 * Turns binary packets into timestamped voltage items for up to fourteen supply and channel
 * readings. It uses the same pipeline as the temperature parser: read the device time, convert it
 * to server time, snap it to one second, and emit per entity only when the time is later than its
 * last send. Unlike that parser, the constructor filters each channel by its own Active flag when
 * it resolves controllers. The name list and last-sent table are built once in the constructor, so
 * a later Initialize does not reset them. The name-to-element map still needs the whole block
 * active, so active channels in an inactive block send nothing.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;


namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class VoltagesDataParser : PacketDescriptionValidator, IXnpExtractedDataParser
{
    private const string DC_CH_1 = "DC_Ch1";
    private const string DC_CH_2 = "DC_Ch2";
    private const string DC_AUX = "DC_Aux";
    private const string DIGITAL_POWER_SUPPLY_1V2 = "DigitalPowerSupply_1V2";
    private const string DIGITAL_POWER_SUPPLY_2V5 = "DigitalPowerSupply_2V5";
    private const string DIGITAL_POWER_SUPPLY_3V3 = "DigitalPowerSupply_3V3";
    private const string DIGITAL_POWER_SUPPLY_5V3 = "DigitalPowerSupply_5V3";
    private const string DIGITAL_POWER_SUPPLY_5V0 = "DigitalPowerSupply_5V0";
    private const string DIGITAL_POWER_SUPPLY_1V0 = "DigitalPowerSupply_1V0";
    private const string ANALOGUE_POWER_SUPPLY_1V8 = "AnaloguePowerSupply_1V8";
    private const string ANALOGUE_POWER_SUPPLY_3V3 = "AnaloguePowerSupply_3V3";
    private const string ANALOGUE_POWER_SUPPLY_5V0 = "AnaloguePowerSupply_5V0";
    private const string DYNAMIC_CHANNEL_1_CMV = "DynamicChannel1_CMV";
    private const string DYNAMIC_CHANNEL_2_CMV = "DynamicChannel2_CMV";

    private const string TIMESTAMP_S = "TimeSec";
    private const string TIMESTAMP_NS = "TimeNsec";


    public override string Name => "VoltagesDataParser";

    /// <summary>
    /// Keyed by packet-description name; holds only channels that are individually active and whose
    /// controller resolved, and is the filter CreateItems uses.
    /// </summary>
    private readonly Dictionary<string, IDataProviderDataEntityController> _voltageEntities = new Dictionary<string, IDataProviderDataEntityController>();
    /// <summary>
    /// Last aligned timestamp sent per name, seeded with DateTime.MinValue in the constructor and
    /// never reseeded by Initialize.
    /// </summary>
    private readonly Dictionary<string, DateTime> _lastTimestampByEntity = new Dictionary<string, DateTime>();
    private readonly TimeSpan _dataAlignment = TimeSpan.FromSeconds(1);
    private readonly Logger _logger = LoggerProvider.GetLogger(nameof(VoltagesDataParser));
    private readonly DmsXtranModule _dmsXtranModule;

    private XnpDataTimestampSetter _dataTimestampSetter;
    /// <summary>
    /// Once built, it holds the two time fields and all fourteen channel names, looked up by the
    /// same strings as the name list.
    /// </summary>
    private Dictionary<string, ValueElement> _configurationMapping;
    private List<string> _packetDescriptionEntityNames;

    public IEnumerable<IDataEntityController> DataEntityControllers => _voltageEntities.Values;

    public VoltagesDataParser(DmsXtranModule dmsXtranModule, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) {
        // A missing block fails construction before any controller lookup.
        if (dmsXtranModule.VoltageProcessingBlock == null) {
            throw new ArgumentNullException(nameof(DmsXtranModule.VoltageProcessingBlock));
        }
        _dmsXtranModule = dmsXtranModule;
        // Runs in the constructor, so the entity set and last-sent table exist before Initialize
        // is called.
        InitializeDataEntities(dataProviderEntityControllersProvider);
    }

    public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter) {
        // InitializeMapping reads base.Parser, so the description goes to the one-argument
        // overload first.
        Initialize(packetDescription);
        _dataTimestampSetter = dataTimestampSetter;
        InitializeMapping();
    }

    public XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection) {
        ValueElement valueElement = _configurationMapping["TimeSec"];
        // Both time parts are unsigned 32-bit reads at each element's offset, in machine byte
        // order; called while the map is null, this method throws NullReferenceException, which
        // CreateItems avoids with its null check.
        uint item = BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        ValueElement valueElement2 = _configurationMapping["TimeNsec"];
        uint time_ns = BitConverter.ToUInt32(sectionCollection[valueElement2.Section].Data, valueElement2.DataSizeOffset);
        return new XnpDateTime(item, time_ns);
    }

    public IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> CreateItems(bool allData, XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset) {
        List<Tuple<XnpDateTime, ILantariaDataItem>> list = new List<Tuple<XnpDateTime, ILantariaDataItem>>();
        // The map is also null before Initialize has run; returning early means the timestamp
        // fields are never read.
        if (_configurationMapping == null) {
            return list;
        }
        XnpDateTime itemTimestamp = GetItemTimestamp(sectionCollection);
        DateTime dateTime = _dataTimestampSetter.GetTimestamp(itemTimestamp.Time, deviceToServerConversionOffset);
        // A server time already on a whole second is kept as is; any other is passed to Round to
        // land on the one-second grid.
        if (!dateTime.IsAlignedOn(_dataAlignment)) {
            dateTime = dateTime.Round(_dataAlignment);
        }
        foreach (string packetDescriptionEntityName in _packetDescriptionEntityNames) {
            // Three gates per name: a resolved controller, in use or allData, and a time strictly
            // after the last send; a repeat packet for the same second is dropped.
            if (_voltageEntities.ContainsKey(packetDescriptionEntityName) && (allData || IsItemUsed(packetDescriptionEntityName)) && dateTime > _lastTimestampByEntity[packetDescriptionEntityName]) {
                // Items are added in name-list order and all share the raw device timestamp in the
                // tuple.
                list.Add(new Tuple<XnpDateTime, ILantariaDataItem>(itemTimestamp, CreateItem(sectionCollection, dateTime, packetDescriptionEntityName)));
                // Updated only when an item is sent, so unused channels that were skipped keep
                // their older mark.
                _lastTimestampByEntity[packetDescriptionEntityName] = dateTime;
            }
        }
        return list;
    }

    private void InitializeDataEntities(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) {
        DmsXtranVoltageProcessingBlock dmsXtranVoltageProcessingBlock = _dmsXtranModule.VoltageProcessingBlock;
        // The block's entity objects become dictionary keys, so each must be non-null and distinct
        // or the initializer throws; the where clause keeps only entities whose own Active flag is
        // set.
        foreach (KeyValuePair<DmsXtranDeviceScalarDataEntity, string> item in (from internalMapping in new Dictionary<DmsXtranDeviceScalarDataEntity, string>(14) {
            {
                dmsXtranVoltageProcessingBlock.DCCh1, "DC_Ch1"
            },
            {
                dmsXtranVoltageProcessingBlock.DCCh2, "DC_Ch2"
            },
            {
                dmsXtranVoltageProcessingBlock.DCAux, "DC_Aux"
            },
            {
                dmsXtranVoltageProcessingBlock.DigitalPowerSupply1V2, "DigitalPowerSupply_1V2"
            },
            {
                dmsXtranVoltageProcessingBlock.DigitalPowerSupply2V5, "DigitalPowerSupply_2V5"
            },
            {
                dmsXtranVoltageProcessingBlock.DigitalPowerSupply3V3, "DigitalPowerSupply_3V3"
            },
            {
                dmsXtranVoltageProcessingBlock.DigitalPowerSupply5V3, "DigitalPowerSupply_5V3"
            },
            {
                dmsXtranVoltageProcessingBlock.DigitalPowerSupply5V0, "DigitalPowerSupply_5V0"
            },
            {
                dmsXtranVoltageProcessingBlock.DigitalPowerSupply1V0, "DigitalPowerSupply_1V0"
            },
            {
                dmsXtranVoltageProcessingBlock.AnaloguePowerSupply1V8, "AnaloguePowerSupply_1V8"
            },
            {
                dmsXtranVoltageProcessingBlock.AnaloguePowerSupply3V3, "AnaloguePowerSupply_3V3"
            },
            {
                dmsXtranVoltageProcessingBlock.AnaloguePowerSupply5V0, "AnaloguePowerSupply_5V0"
            },
            {
                dmsXtranVoltageProcessingBlock.DynamicChannel1CMV, "DynamicChannel1_CMV"
            },
            {
                dmsXtranVoltageProcessingBlock.DynamicChannel2CMV, "DynamicChannel2_CMV"
            }
        }
                                                                   where (internalMapping.Key.ActivationState & ActivationState.Active) == ActivationState.Active
                                                                   select internalMapping))
        {
            // Looked up by the entity's Identifier but stored under its packet-description name,
            // which is the key every other method uses.
            if (dataProviderEntityControllersProvider.TryGetEntityController(item.Key.Identifier, out var dataProviderEntityController)) {
                _voltageEntities.Add(item.Value, dataProviderEntityController);
            } else {
                // Unresolved channels are only logged and stay out of _voltageEntities, so they
                // never produce items.
                _logger.Error(Name + ": Failed to resolve \"" + item.Key.Name, Array.Empty<object>());
            }
        }
        // Sixteen names in emit order; AnaloguePowerSupply_6V0 and AnaloguePowerSupply_n6V0 have
        // no entity and no map entry, so CreateItems always skips them.
        _packetDescriptionEntityNames = new List<string> {
            "DC_Ch1",
            "DC_Ch2",
            "DC_Aux",
            "DigitalPowerSupply_1V2",
            "DigitalPowerSupply_2V5",
            "DigitalPowerSupply_3V3",
            "DigitalPowerSupply_5V3",
            "DigitalPowerSupply_5V0",
            "DigitalPowerSupply_1V0",
            "AnaloguePowerSupply_1V8",
            "AnaloguePowerSupply_3V3",
            "AnaloguePowerSupply_5V0",
            "DynamicChannel1_CMV",
            "DynamicChannel2_CMV",
            "AnaloguePowerSupply_6V0",
            "AnaloguePowerSupply_n6V0"
        };
        // Clearing before seeding keeps Add from throwing on duplicate keys; each name starts at
        // DateTime.MinValue so its first packet is sent.
        _lastTimestampByEntity.Clear();
        foreach (string packetDescriptionEntityName in _packetDescriptionEntityNames) {
            _lastTimestampByEntity.Add(packetDescriptionEntityName, DateTime.MinValue);
        }
    }

    private bool IsItemUsed(string identifier) {
        // From CreateItems the lookup always succeeds, because ContainsKey is tested first and &&
        // short-circuits.
        return _voltageEntities[identifier].IsUsed;
    }

    private DmsScalarDataItem CreateItem(XnpSectionCollection sectionCollection, DateTime timestamp, string identifier) {
        // A name that is in _voltageEntities must also have a map entry, or this lookup throws
        // KeyNotFoundException; the value is then a 32-bit float read at that offset.
        ValueElement valueElement = _configurationMapping[identifier];
        float value = BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        _logger.Trace($"{Name}: Sending item {timestamp}", Array.Empty<object>());
        // The cast throws InvalidCastException if the controller's entity is not a
        // DmsXtranDeviceScalarDataEntity; severity is fixed at NotApplicable and flags at None.
        return new DmsScalarDataItem((DmsXtranDeviceScalarDataEntity)_voltageEntities[identifier].Entity, timestamp, value, DmsDataFlags.None, null) {
            SeverityLevel = SeverityLevel.NotApplicable
        };
    }

    private void InitializeMapping() {
        try {
            DmsXtranVoltageProcessingBlock voltageProcessingBlock = _dmsXtranModule.VoltageProcessingBlock;
            // Mapping is built only when the whole block is URI-configured; otherwise it stays
            // null and CreateItems sends nothing.
            if ((voltageProcessingBlock.ActivationState & ActivationState.Active) == ActivationState.Active) {
                // Elements are fetched for all fourteen channels regardless of each channel's own
                // flag; inactive ones are later skipped by the entity filter.
                _configurationMapping = new Dictionary<string, ValueElement>(17) {
                    {
                        "TimeSec",
                        base.Parser.GetDataBlockValueElement("TimeSec")
                    },
                    {
                        "TimeNsec",
                        base.Parser.GetDataBlockValueElement("TimeNsec")
                    },
                    {
                        "DC_Ch1",
                        base.Parser.GetDataBlockValueElement("DC_Ch1")
                    },
                    {
                        "DC_Ch2",
                        base.Parser.GetDataBlockValueElement("DC_Ch2")
                    },
                    {
                        "DC_Aux",
                        base.Parser.GetDataBlockValueElement("DC_Aux")
                    },
                    {
                        "DigitalPowerSupply_1V2",
                        base.Parser.GetDataBlockValueElement("DigitalPowerSupply_1V2")
                    },
                    {
                        "DigitalPowerSupply_2V5",
                        base.Parser.GetDataBlockValueElement("DigitalPowerSupply_2V5")
                    },
                    {
                        "DigitalPowerSupply_3V3",
                        base.Parser.GetDataBlockValueElement("DigitalPowerSupply_3V3")
                    },
                    {
                        "DigitalPowerSupply_5V3",
                        base.Parser.GetDataBlockValueElement("DigitalPowerSupply_5V3")
                    },
                    {
                        "DigitalPowerSupply_5V0",
                        base.Parser.GetDataBlockValueElement("DigitalPowerSupply_5V0")
                    },
                    {
                        "DigitalPowerSupply_1V0",
                        base.Parser.GetDataBlockValueElement("DigitalPowerSupply_1V0")
                    },
                    {
                        "AnaloguePowerSupply_1V8",
                        base.Parser.GetDataBlockValueElement("AnaloguePowerSupply_1V8")
                    },
                    {
                        "AnaloguePowerSupply_3V3",
                        base.Parser.GetDataBlockValueElement("AnaloguePowerSupply_3V3")
                    },
                    {
                        "AnaloguePowerSupply_5V0",
                        base.Parser.GetDataBlockValueElement("AnaloguePowerSupply_5V0")
                    },
                    {
                        "DynamicChannel1_CMV",
                        base.Parser.GetDataBlockValueElement("DynamicChannel1_CMV")
                    },
                    {
                        "DynamicChannel2_CMV",
                        base.Parser.GetDataBlockValueElement("DynamicChannel2_CMV")
                    }
                };
            }
        } catch (Exception inner) {
            // Exceptions that ExceptionHelper.IsUnwrappable accepts keep their type and stack;
            // other failures while building the map surface as FormatException with the original
            // as inner exception.
            if (ExceptionHelper.IsUnwrappable(inner)) {
                throw;
            }
            throw new FormatException("Packet description malformed, failed to parse voltage to value.", inner);
        }
    }
}
