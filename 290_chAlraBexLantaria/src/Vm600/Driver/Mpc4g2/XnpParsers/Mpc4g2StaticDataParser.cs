/*
 * Turns extracted-data packets from an Mpc4g2 device into timestamped data items. The constructor
 * links each device reference to an entity controller and an item builder. Initialize must run
 * before CreateItems, or CreateItems throws. Initialize resolves the timestamp elements and the
 * processing blocks from the packet description. CreateItems reads one shared timestamp per packet
 * and, for each output block with a linked controller, decodes the value, the severities, the
 * flags and an optional speed. It passes these to the builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuilders;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.XnpParsers;
class Mpc4g2StaticDataParser :
    Mpc4g2ConfigIdValidator, IXnpExtractedDataParser
{
    const string TIMESTAMP_S = "TimestampS";
    const string TIMESTAMP_NS = "TimestampNs";


    private bool _initialized;

    private readonly IDevice _device;
    private readonly IEnumerable<IMpc4g2StaticDataEntity> _entities;

    private ValueElement _timestampSElement = null!;
    private ValueElement _timestampNsElement = null!;
    private XnpDataTimestampSetter _dataTimestampSetter = null!;

    private IEnumerable<ProcessingBlockElement> _processingBlockElements = null!;

    /// <summary>
    /// Only entities that have both an entity controller and a builder factory are linked. One
    /// builder is shared by all references of an entity. A reference seen twice makes
    /// Dictionary.Add throw. Like any other exception in the loop, it is rethrown as a
    /// FormatException.
    /// </summary>
    public Mpc4g2StaticDataParser(IDevice device, IEnumerable<IMpc4g2StaticDataEntity> entities, int configId,
        IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(configId)
    {
        // Only the device is checked for null here; a null entities sequence fails inside the try
        // block and surfaces as a FormatException.
        _device = device ?? throw new ArgumentNullException("device");
        _entities = entities;

        try
        {
            foreach (var e in entities)
            {
                var references = Mpc4g2DeviceReference.GetReferenceOnDevice(e);
                IDataProviderDataEntityController? entityController;
                if (dataProviderEntityControllersProvider.TryGetEntityController(e.Identifier, out entityController) &&
                    Mpc4g2DataItemBuilderBuilderFactoryProvider.TryGetFactory(e, out var factory))
                {
                    var builder = factory.CreateBuilder(e, references);
                    foreach (var reference in references)
                    {
                        _staticDataEntityReference.Add(reference, new(entityController, builder));
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw new FormatException("Invalid CAN packet description: ", ex);
        }
    }

    #region IXnpExtractedDataParser implementation

    /// <summary>
    /// Builds a new array of distinct controllers on each read, so callers get a snapshot of the
    /// links made in the constructor.
    /// </summary>
    public IEnumerable<IDataEntityController> DataEntityControllers =>
        _staticDataEntityReference
            .Where(e => e.Value.dataProvider is not null)
            .Select(e => e.Value.dataProvider)
            .Distinct()
            .ToArray();

    /// <summary>
    /// Keyed by device reference, the same key that output blocks carry in CreateItems.
    /// </summary>
    private readonly Dictionary<uint, (IDataProviderDataEntityController dataProvider, Mpc4g2DataItemBuilder builder)> _staticDataEntityReference = [];

    public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
    {
        base.Initialize(packetDescription);

        _dataTimestampSetter = dataTimestampSetter;

        _timestampSElement = Parser.GetExtractedDataValueElement(TIMESTAMP_S);
        _timestampNsElement = Parser.GetExtractedDataValueElement(TIMESTAMP_NS);
        // This map covers every entity, including those the constructor skipped, so processing
        // blocks can exist for references that CreateItems later ignores. A duplicate reference
        // throws here.
        var map = new Dictionary<uint, IMpc4g2StaticDataEntity>();
        foreach (var entity in _entities)
        {
            uint[] references = Mpc4g2DeviceReference.GetReferenceOnDevice(entity);
            foreach (uint reference in references)
            {
                map.Add(reference, entity);
            }
        }
        _processingBlockElements = Parser.GetProcessingBlockElements(map);
        // Set last, so if any earlier step throws, the parser stays uninitialized and CreateItems
        // keeps refusing to run.
        _initialized = true;
    }

    /// <summary>
    /// Combines the seconds and nanoseconds words into one device time. This method does not check
    /// initialization itself.
    /// </summary>
    public XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
    {
        uint timestampS = BitConverter.ToUInt32(sectionCollection[_timestampSElement.Section].Data, _timestampSElement.DataSizeOffset);
        uint timestampNs = BitConverter.ToUInt32(sectionCollection[_timestampNsElement.Section].Data, _timestampNsElement.DataSizeOffset);
        return new XnpDateTime(timestampS, timestampNs);
    }

    public IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> CreateItems(bool allData,
        XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset)
    {
        CheckInitialization();
        CheckDataConfigId(sectionCollection);

        var itemList = new List<Tuple<XnpDateTime, ILantariaDataItem>>();
        var dateTime = GetItemTimestamp(sectionCollection);
        var timestamp = _dataTimestampSetter.GetTimestamp(dateTime.Time, deviceToServerConversionOffset);
        foreach (var processingBlock in _processingBlockElements)
        {
            foreach (var outputBlockElement in processingBlock.OutputBlocks)
            {
                if (_staticDataEntityReference.TryGetValue(outputBlockElement.Reference, out var parameters) &&
                    parameters.dataProvider is not null)
                {
                    // With allData false, an item is emitted only if its controller is in use and
                    // the timestamp falls on a multiple of the controller's update rate.
                    if (!allData)
                    {
                        // Data only every x ticks of the entity
                        if (!parameters.dataProvider.IsUsed)
                        {
                            continue;
                        }
                        // For example, with a 1 s rate (10,000,000 ticks), a timestamp at x.5 s
                        // leaves 5,000,000 and is skipped, while one on a whole second leaves 0
                        // and is kept.
                        var entityTickMod = timestamp.Ticks % XnpDeviceDriver.GetDriverSupportedUpdateRate(parameters.dataProvider).Ticks;
                        if (entityTickMod != 0)
                        {
                            continue;
                        }
                    }

                    // Each field is read from its own section at its own offset: the value and the
                    // speed as 32-bit floats, and the severities and the flags as 32-bit unsigned
                    // integers.
                    float value = BitConverter.ToSingle(sectionCollection[outputBlockElement.Value.Section].Data, outputBlockElement.Value.DataSizeOffset);
                    uint severityProtection = BitConverter.ToUInt32(sectionCollection[outputBlockElement.SeverityProtection.Section].Data, outputBlockElement.SeverityProtection.DataSizeOffset);
                    uint severityMonitoring = BitConverter.ToUInt32(sectionCollection[outputBlockElement.SeverityMonitoring.Section].Data, outputBlockElement.SeverityMonitoring.DataSizeOffset);
                    var flags = (Mpc4g2DataFlags)BitConverter.ToUInt32(sectionCollection[outputBlockElement.Flags.Section].Data, outputBlockElement.Flags.DataSizeOffset);
                    float? speedValue = null;
                    // Speed is read only when the output block defines a speed element; otherwise
                    // the builder receives null.
                    if (outputBlockElement.SpeedValue is not null)
                    {
                        speedValue = BitConverter.ToSingle(sectionCollection[outputBlockElement.SpeedValue.Section].Data, outputBlockElement.SpeedValue.DataSizeOffset);
                    }
                    // The severity words are cut to their low byte before the cast, so 0x102
                    // becomes level 2.
                    var item = parameters.builder.CreateItem(outputBlockElement.Reference, timestamp, value, flags,
                        (SeverityLevel)(byte)severityProtection,
                        (SeverityLevel)(byte)severityMonitoring,
                        speedValue);
                    // The builder may decline a reference by returning null; such outputs are
                    // dropped without error.
                    if (item is not null)
                    {
                        // Every item from one packet carries the same device time, while the
                        // builder received the converted server timestamp.
                        itemList.Add(new Tuple<XnpDateTime, ILantariaDataItem>(dateTime, item));
                    }
                }
            }
        }

        return itemList;
    }


    #endregion

    #region Private stuff

    private void CheckInitialization()
    {
        if (!_initialized)
        {
            throw new ApplicationException("Parser must be initialized first");
        }
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger("Driver.XnpParsers.ExtractedDataParser");

    #endregion
}
