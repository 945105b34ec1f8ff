/*
 * Reads waveform data from an XMC device over an XNP socket and hands each parsed item back with
 * its device timestamp. The constructor maps channel ids to entity controllers through the
 * parser's entity references and gives each mapped entity a ring buffer of recent items.
 * TryInitialize must run before any data method, because it stores the socket and initializes the
 * parser with the device's packet description. Availability queries produce one set of timestamps
 * per channel; GetUsedData then fetches those timestamps for one channel, skips duplicates and
 * unrequested items, parses and buffers the rest, and updates the rate and delay counters.
 */
using ch.AlraBex.Driver.Vm600;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xmc.Driver;

internal class WaveformDataReader : DataReader
{
    /// <summary>
    /// Constant allowing to configure the size of waveform buffer storing the latest data that have been read.
    /// </summary>
    private const int NUMBER_OF_WAVEFORMS_BUFFERED = 60;

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(WaveformDataReader));

    /// <summary>
    /// Stays null until TryInitialize assigns it, and both device queries below send their requests
    /// through it.
    /// </summary>
    private IXnpSocket _socket;

    /// <summary>
    /// Device hosting the sensors for which we will read the waveforms.
    /// </summary>
    private readonly IDevice _device;

    /// <summary>
    /// Instance of performance counter allowing count waveform data items read per second.
    /// </summary>
    private readonly IPerformanceCounter _waveformDataItemWrittenPerSecond;

    /// <summary>
    /// Counter reporting when we are late when acquiring waveform items.
    /// </summary>
    private readonly IPerformanceCounter _acquisitionDelay;

    /// <summary>
    /// Internal class allowing to parse the information received from the device. 
    /// </summary>
    private readonly ParameterWaveformDataItemConverter _dataParser;

    /// <summary>
    /// Holds the channel to which we will link the <see cref="_acquisitionDelay"/>.
    /// When not assigned, the acquisition is not active.
    /// </summary>
    private byte? _channelToUseForPerformanceCounter;

    /// <summary>
    /// A dictionary linking for each channel the controller associated with the waveform to obtain from
    /// the device.
    /// </summary>
    private readonly Dictionary<byte, IDataProviderDataEntityController> _channelsEntities = new();

    /// <summary>
    /// A dictionary linking the identifier of the entity to a waveform buffer containing the last
    /// acquired items.
    /// </summary>
    private readonly Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<DateTime, XmcWaveformDataItem>>> _waveformsBuffers = new();

    /// <summary>
    /// A dictionary linking the identifier of the entity to a waveform buffer containing the last
    /// acquired items.
    /// </summary>
    internal Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<DateTime, XmcWaveformDataItem>>> WaveformsBuffers 
        => _waveformsBuffers;

    /// <summary>
    /// GUID used to log the warning message about incomplete data having been acquired.
    /// </summary>
    private readonly Guid _didNotReceiveRequestedDataLogMessageIdentifier = Guid.NewGuid();

    /// <inheritdoc />
    public override string Name => "Waveform";

    /// <inheritdoc />
    public override IEnumerable<IDataEntityController> AvailableEntityControllers => _channelsEntities.Values;

    /// <inheritdoc />
    public override Xmc16DataClassId DataClassId => Xmc16DataClassId.WaveformDataClass;

    /// <summary>
    /// Creates a new instance of class <see cref="WaveformDataReader"/>.
    /// </summary>
    /// <param name="device">
    /// XMC device hosting all the sensors for which we will be reading the waveforms.
    /// </param>
    /// <param name="dataRate">
    /// Value defining at which pace we are looking for new waveform available on the device.
    /// </param>
    /// <param name="dataProviderEntityControllersProvider">
    /// Object allowing to obtain the data provider controllers that
    /// allows handling the different waveform related entities existing on the device.
    /// </param>
    public WaveformDataReader(IDevice device, TimeSpan dataRate, 
        IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) 
        : base(device, dataRate)
    {
        _device = device;

        _dataParser = new ParameterWaveformDataItemConverter(_device);

        // Each reference key yields the channel id; each value's first item supplies the entity
        // identifier and name.
        foreach (var kdp in _dataParser.EntityReferences)
        {
            if (dataProviderEntityControllersProvider.TryGetEntityController(
                kdp.Value.Item1.Identifier, out IDataProviderDataEntityController controller))
            {
                byte channelId = DeviceReference.ExtractChannelId(kdp.Key);
                // Dictionary.Add throws if two references resolve to the same channel id, which
                // aborts construction.
                _channelsEntities.Add(channelId, controller);
                // The buffer is keyed by entity identifier rather than by channel and holds at
                // most 60 items. Entities skipped in the else branch get neither a channel entry
                // nor a buffer.
                _waveformsBuffers.Add(kdp.Value.Item1.Identifier,
                    new RingBuffer<Tuple<DateTime, XmcWaveformDataItem>>(NUMBER_OF_WAVEFORMS_BUFFERED));
            }
            else
            {
                _logger.Error("No entity controller found for entity " + kdp.Value.Item1.Name);
            }
        }

        InitializeEntityControllerEvents();

        // Both counters use the same instance name: for a device named M1 the pattern's
        // placeholder becomes M1, so every reader of that device reports under one instance.
        _waveformDataItemWrittenPerSecond = PerformanceCountersHelper.CounterCreator.CreateCounterInstance(
            PerformanceCountersHelper.WAVEFORM_DATA_ITEM_ACQUIRED_PER_SECOND,
            string.Format(PerformanceCountersHelper.CounterInstanceNamePattern, device.Name));

        _acquisitionDelay = PerformanceCountersHelper.CounterCreator.CreateCounterInstance(
            PerformanceCountersHelper.WAVEFORM_ACQUISITION_DELAY,
            string.Format(PerformanceCountersHelper.CounterInstanceNamePattern, device.Name),
            0, 20000, "", "");
    }

    /// <inheritdoc />
    public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
    {
        // The check runs before any state changes, so a null socket leaves the reader untouched.
        if(socket is null)
        {
            throw new ArgumentNullException(nameof(socket));
        }

        if (_channelsEntities.Any())
        {
            // Picks the last key in the dictionary's enumeration as the only channel that feeds
            // the delay counter. With no channels the field stays null and the delay counter is
            // never written.
            _channelToUseForPerformanceCounter = _channelsEntities.Last().Key;
        }

        _socket = socket;

        // The base result is ignored; this method returns true whenever it does not throw.
        base.TryInitialize(socket, startTime, dataTimestampSetter);

        // The description is fetched over the socket and passed to the parser, which needs it to
        // decode response sections in GetItemTimestamp and CreateItem.
        string packetDescription = GetPacketDescription.Execute(socket, Xmc16DataClassId.WaveformDataClass, 
            _device.Name);


        _dataParser.Initialize(packetDescription, dataTimestampSetter);

        _logger.Trace("Packet Description received: " + packetDescription);
        
        return true;
    }

    /// <summary>
    /// Uses the same extraction as the constructor, so the result matches the key under which the
    /// entity's controller is stored.
    /// </summary>
    public byte GetChannelId(XmcWaveformDataEntity entity)
    {
        return DeviceReference.ExtractChannelId(entity.
            GetReferenceOnDevice());
    }
    
    /// <inheritdoc />
    public override void Dispose()
    {
        base.Dispose();
        _waveformDataItemWrittenPerSecond?.Dispose();
    }
    
    /// <inheritdoc />
    protected override IEnumerable<byte> GetUsedChannels(bool allData)
    {
        if (!allData)
        {
            // Only channels whose controller reports IsUsed are returned; the dictionary keys are
            // already unique.
            return _channelsEntities.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct();
        }

        return _channelsEntities.Keys;
    }

    /// <inheritdoc />
    protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(
        DateTime from, DateTime to, IEnumerable<byte> channels)
    {
        List<Tuple<DataAvailability, IEnumerable<IDataEntity>>> result = 
            new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();

        // An empty channel list returns an empty result without sending any request to the device.
        if (!channels.Any())
        {
            return result;
        }
        
        IEnumerable<GetDataAvailabilityResponseXmc16Message> dataAvailabilityResponses =
            GetDataAvailability(_socket, Xmc16DataClassId.WaveformDataClass, channels,
                from, to, _device.Name);

        // Because of short-circuiting, the responses are inspected here only when debug logging is
        // on, and the summary is logged only when the final response has status 1.
        if (_logger.DebugEnabled && dataAvailabilityResponses.Last().StatusId == 1)
        {
            // Flattens the timestamps of all channels into one list for the log line.
            var dates = dataAvailabilityResponses
                .SelectMany(r => r.DataAvailability)
                .ToArray();

            if (dates.Any())
            {
                if (_logger.DebugEnabled)
                {
                    _logger.Trace(
                        "Device {0} has data available on channels/dates: {1}",
                        _device.Name, string.Join(", ", dates.Select(da => da.ToString("O"))));
                }
            }
            else
            {
                _logger.Debug("Device {0} has no data available on any channel.", _device.Name);
            }
        }

        // Responses without timestamps are dropped. Each remaining response becomes one
        // availability set for its channel, paired with that channel's single entity; a channel id
        // missing from the dictionary makes the indexer throw.
        foreach (GetDataAvailabilityResponseXmc16Message response in 
                 dataAvailabilityResponses.Where(e => e.DataAvailability.Any()))
        {
            result.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(
                new DataAvailability(response.DataAvailability, response.ChannelId),
                new List<IDataEntity> {_channelsEntities[response.ChannelId].Entity}));
        }
        
        return result;
    }

    /// <inheritdoc />
    protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(
        bool allData,
        DateTime from, DateTime to)
    {
        // Selects channels the same way GetUsedChannels does, then delegates to the overload that
        // takes a time range and channel list.
        return GetDataAvailability(from, to,
            allData
                ? _channelsEntities.Keys.Distinct()
                : _channelsEntities.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct());
    }

    /// <inheritdoc />
    protected override IEnumerable<Tuple<DateTime, XmcDataItem>> GetUsedData(bool allData, 
        TimeSpan deviceToServerConversionOffset, 
        bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
    {
        // Exactly one set is accepted; passing zero or two sets throws before any request is made.
        if (dataAvailability.Length != 1)
        {
            throw new ArgumentException(
                "Unexpectedly received multiple data availability set. Args name : ",
                "dataAvailibility");
        }

        var readItems = new List<Tuple<DateTime, XmcDataItem>>();

        var timestampsOfCreatedItems = new List<DateTime>();

        // A channel whose controller is unused is fetched only when allData is set; otherwise
        // nothing is read and the rate counter is incremented by zero.
        if (allData || _channelsEntities[dataAvailability[0].ChannelId].IsUsed)
        {
            if (_logger.DebugEnabled)
            {
                _logger.Trace("Requesting data for device [{0}] on channel {1} for all these dates: {2}",
                    _device.Name, dataAvailability[0].ChannelId,
                    string.Join(", ", dataAvailability[0].Timestamps.Select(t => t.ToString("O"))));
            }

            // Requests exactly the timestamps announced for this channel.
            IEnumerable<GetDataResponseXmc16Message> dataResponses =
                GetData(_socket, Xmc16DataClassId.WaveformDataClass, dataAvailability[0].ChannelId,
                    dataAvailability[0].Timestamps, _device.Name);

            // Responses are processed only when the final response has status 1; otherwise the
            // list stays empty and the delay and missing-data checks are skipped.
            if (dataResponses.Last().StatusId == 1)
            {
                foreach (GetDataResponseXmc16Message dataResponse in dataResponses)
                {
                    try
                    {
                        // Only the timestamp is decoded first, so duplicate and unrequested
                        // responses are rejected before the full parse.
                        DateTime itemTimestamp = _dataParser.GetItemTimestamp(dataResponse.Sections);

                        // Duplicates are skipped: if two responses both carry 10:00:00.000, only
                        // the first becomes an item.
                        if (timestampsOfCreatedItems.Contains(itemTimestamp))
                        {
                            _logger.Warning("Response for data item at dates {0} already existing on channel {1} for device {2}",
                                _device.Name, dataAvailability[0].ChannelId, itemTimestamp.ToString("O"));
                            continue;
                        }

                        if (!dataAvailability[0].Timestamps.Contains(itemTimestamp))
                        {
                            _logger.Warning(
                                "Unexpected waveform data received at {0} for device {1} on channel {2} is skipped",
                                _device.Name, dataAvailability[0].ChannelId, itemTimestamp.ToString("O"));
                            continue;
                        }

                        // The timestamp is recorded before parsing, so an item that then fails in
                        // CreateItem still counts as received in the missing-data check below.
                        timestampsOfCreatedItems.Add(itemTimestamp);

                        XmcWaveformDataItem waveformItem = _dataParser.CreateItem(
                            dataResponse.Sections,
                            deviceToServerConversionOffset);

                        // The item is stored in the buffer of its own entity, found through the
                        // identifier the parser returns, not through the channel being read.
                        _waveformsBuffers[waveformItem.EntityIdentifier].Add(
                            new Tuple<DateTime, XmcWaveformDataItem>(itemTimestamp, waveformItem));

                        readItems.Add(new Tuple<DateTime, XmcDataItem>(itemTimestamp, waveformItem));
                    }
                    catch (Exception ex) when (ex is not InvalidVersionException)
                    {
                        // Any other exception is logged and the loop moves on to the next
                        // response; an InvalidVersionException escapes and ends the whole call.
                        _logger.Error(ex, "Error while treating waveform response on device {0}",
                            _device.Name);
                    }
                }

                // Current time on the device clock: a host time of 12:00:00 with an offset of +2 s
                // gives 12:00:02.
                DateTime nowCardTime = LantariaEnvironment.Instance.Now + deviceToServerConversionOffset;

                // A null field never equals a channel id, so the counter is updated only for the
                // one chosen channel.
                if (_channelToUseForPerformanceCounter == dataAvailability[0].ChannelId)
                {
                    var first = dataAvailability[0].Timestamps.Min();
                    // Delay is measured from the oldest requested timestamp: now 12:00:02.500 and
                    // oldest 12:00:01.000 give 1500 ms. A negative result, where the device clock
                    // runs ahead, is stored as 0.
                    var acquisitionDelayMs = (int)(nowCardTime - first).TotalMilliseconds;
                    _acquisitionDelay.RawValue = acquisitionDelayMs < 0 ? 0 : acquisitionDelayMs;
                }

                // SequenceEqual is order sensitive. Requested [t1, t2, t3] against created [t1,
                // t3] reports t2, and the same set received in a different order also triggers the
                // warning, with an empty missing list.
                if (!dataAvailability[0].Timestamps.SequenceEqual(timestampsOfCreatedItems) && 
                    logDriverMissedDataInWarning)
                {
                    // Each missing timestamp is listed with its host local time and its lateness
                    // in milliseconds against the device-clock now.
                    string[] droppedData = dataAvailability[0].Timestamps
                        .Where(t => !timestampsOfCreatedItems.Contains(t))
                        .Select(t => $"{t.ToString("O")} read  {DataTimestampSetter.ClockConverter.ConvertFromDevice(t).ToLocalTime().ToString("O")} is late: {(nowCardTime - t).TotalMilliseconds} [ms](lantaria)")
                        .ToArray();

                    _logger.Warning(_didNotReceiveRequestedDataLogMessageIdentifier,
                        TimeSpan.FromMinutes(5), "On device {0} at channel {1} not all requested data were received. " +
                        "Missing data: {2}",
                        _device.Name, dataAvailability[0].ChannelId, string.Join("; ", droppedData));   
                }
            }
        }
        else
        {
            _logger.Trace("Skipping data on channel {1} which is not used on device {0}",
                _device.Name, dataAvailability[0].ChannelId);
        }

        // Counts only the items actually returned, after duplicates, unrequested items and parse
        // failures were dropped.
        _waveformDataItemWrittenPerSecond.IncrementBy(readItems.Count);

        return readItems;
    }

    /// <inheritdoc />
    protected override TimeSpan GetCurrentDataRate(byte channelId)
    {
        // The rate comes from the channel's controller; a channel id that is not in the dictionary
        // throws.
        return XmcDeviceDriverHelper.GetDriverSupportedUpdateRate(_channelsEntities[channelId]);
    }
}
