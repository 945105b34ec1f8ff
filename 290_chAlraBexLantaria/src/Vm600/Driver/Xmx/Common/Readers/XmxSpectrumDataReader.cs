/*
 * Reads spectrum data from an XMX device channel by channel and keeps the most recent spectra for
 * each data entity. The constructor maps each of the parser's entity references to an entity
 * controller keyed by channel id and gives each one a ring buffer of 60 entries. References
 * without a controller are logged and left out, so their channels are never queried. TryInitialize
 * stores the socket and gives the parser the packet description and timestamp setter, and it must
 * run before any data call. Availability queries return per-channel timestamp lists paired with
 * that channel's entity. GetUsedData takes one such availability, requests those timestamps, drops
 * duplicate or unannounced ones, and then buffers and returns the parsed items.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System.Linq;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using System.Collections.Concurrent;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using System.Buffers;
using static System.Math;
using System.Diagnostics.CodeAnalysis;
using PerformanceCounter = ch.AlraBex.Lantaria.Vm600.Driver.Acquisition.PerformanceCounter.PerformanceCounter;

using ch.AlraBex.Lantaria.Vm600.Driver.CommandProcessing.GetSpectrumCommandProcessors;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;

/// <summary>
///   The Xmx data reader for spectrum data.
/// </summary>
[SuppressMessage("Globalization", "CA1416:This call site is reachable on all platforms. 'PerformanceCounter' is unsupported on: 'ios', 'maccatalyst', 'tvos'", Justification = "Only Windows now.")]
internal class XmxSpectrumDataReader : DataReader
{
  #region Private Fields

  /// <summary>
  /// Keyed by the channel id taken from the device reference. Dictionary.Add throws if two
  /// references resolve to the same channel.
  /// </summary>
  private readonly Dictionary<byte, IDataProviderDataEntityController> _channelsEntities = [];

  /// <summary>
  /// Created once per instance and passed with a five-minute span to the missed-data warning, where
  /// it identifies that message for this reader.
  /// </summary>
  private readonly Guid _didNotReceiveRequestedDataLogMessageIdentifier = Guid.NewGuid();

  #endregion
  #region Fields

  /// <summary>
  /// Capacity of each entity's ring buffer in SpectraBuffers.
  /// </summary>
  private const int NUMBER_OF_SPECTRA_BUFFERED = 60;

  private static readonly Logger _logger = LoggerProvider.GetLogger(Acquisition.PerformanceCounter.PerformanceCounter.PerformanceCounterBaseName);

  private IXnpSocket _socket;

  private readonly IDevice _device;

  private readonly IPerformanceCounter _spectrumDataItemWrittenPerSecond;

  private readonly SpectrumPacketParser _dataParser;

  #endregion

  #region Properties
  /// <summary>
  /// Keyed by data entity identifier and filled in GetUsedData with timestamp and item pairs. Only
  /// entities that found a controller in the constructor get a buffer, so an item for any other
  /// identifier makes the indexer throw.
  /// </summary>
  internal Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<DateTime, XmxSpectrumDataItem>>> SpectraBuffers { get; } = new Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<DateTime, XmxSpectrumDataItem>>>();

  /// <inheritdoc />
  public override string Name => "Spectrum Data Reader";

  /// <inheritdoc />
  public override IEnumerable<IDataEntityController> AvailableEntityControllers => _channelsEntities.Values;

  /// <inheritdoc />
  public override Xmc16DataClassId DataClassId => Xmc16DataClassId.XmxSpectrum;

  #endregion

  #region Ctor

  public XmxSpectrumDataReader(IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(device, dataRate)
  {
    //Set only once
    _device = device;
    _dataParser = new SpectrumPacketParser(_device);

    //Controllers
    foreach (var entityControllerReference in _dataParser.EntityReferences)
    {
      if (dataProviderEntityControllersProvider.TryGetEntityController(entityControllerReference.Value.Item1.Identifier, out IDataProviderDataEntityController entityController))
      {
        // The channel id comes from the reference key, not from the entity, so the controller map
        // and the buffer map use different keys for the same entity.
        var channelId = DeviceReference.ExtractChannelId(entityControllerReference.Key);
        _channelsEntities.Add(channelId, entityController);
        SpectraBuffers.Add(entityControllerReference.Value.Item1.Identifier, new RingBuffer<Tuple<DateTime, XmxSpectrumDataItem>>(NUMBER_OF_SPECTRA_BUFFERED));
      }
      else
      {
        // A skipped reference gets neither a channel entry nor a buffer, so its data is never
        // requested.
        _logger.Error("cannot find the entity controller for the following data source: " + entityControllerReference.Value.Item1.Name);
      }
    }

    //Performance counters
    _spectrumDataItemWrittenPerSecond = PerformanceCounter.CounterCreator.CreateCounterInstance(PerformanceCounter.SPECTRUM_DATA_ITEM_ACQUIRED_PER_SECOND, string.Format(PerformanceCounter.CounterInstanceNamePattern, device.Name));
    InitializeEntityControllerEvents();
  }

  #endregion

  #region Public Methods

  /// <inheritdoc />
  public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
  {
    // Assigned here only. Every availability and data request uses this socket, so those calls
    // need this method to have run.
    _socket = socket ?? throw new ArgumentNullException("Socket may not be null when initializing XMX reader!");

    base.TryInitialize(socket, startTime, dataTimestampSetter);

    string packetDescriptionString = GetPacketDescription.Execute(socket, Xmc16DataClassId.XmxSpectrum, _device.Name);
    // GetItemTimestamp and CreateItem in GetUsedData depend on this description and timestamp
    // setter.
    _dataParser.Initialize(packetDescriptionString, dataTimestampSetter);

    _logger.Trace($"Initialized XMX data Reader. Packet description:{Environment.NewLine}" + packetDescriptionString);

    return true;
  }

  /// <inheritdoc />
  public override void Dispose()
  {
    base.Dispose();
    _spectrumDataItemWrittenPerSecond?.Dispose();
  }

  public byte GetChannelId(IXmxSpectrumDataEntity entity)
  {
    // Works from the entity's own device reference, unlike the constructor, which reads the
    // channel from the parser's reference keys.
    return XmxDeviceReference.ExtractChannelId(entity.GetReferenceOnDevice());
  }

  /// <summary>
  ///   Gets the used channels for this reader
  /// </summary>
  protected override IEnumerable<byte> GetUsedChannels(bool allData)
  {
    // With allData, every mapped channel is returned. Otherwise only channels whose controller
    // reports IsUsed are returned.
    return allData
      ? _channelsEntities.Keys
      : _channelsEntities.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct();
  }

  /// <inheritdoc />
  protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
  {
    var channelsToCheck = GetUsedChannels(allData);
    return GetDataAvailability(from, to, channelsToCheck.Distinct());
  }

  /// <inheritdoc />
  protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
  {
    var results = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
    // An empty channel list gives an empty result without contacting the device.
    if (channels.Any())
    {
      var responses = GetDataAvailability(_socket, DataClassId, channels, from, to, _device.Name);
      // The availability list is logged only when debug logging is on and the last response is Ok.
      if (_logger.DebugEnabled && responses.Last().StatusId == (ushort)XnpStatusId.Ok)
      {
        var availability = responses.SelectMany(r => r.DataAvailability).ToArray();
        if (availability.Any())
        {
          _logger.Trace("{0} has these data available: {1}", _device.Name, string.Join(", ", availability.Select(da => da.ToString(DATE_TIME_FORMAT))));
        }
        else
        {
          _logger.Debug("{0} has no data available.", _device.Name);
        }
      }
      // Only responses carrying at least one timestamp become results. Each result pairs those
      // timestamps and the channel id with that channel's single entity.
      foreach (var response in responses.Where(e => e.DataAvailability.Any()))
      {
        results.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(new DataAvailability(response.DataAvailability, response.ChannelId), new List<IDataEntity> { _channelsEntities[response.ChannelId].Entity }));
      }
    }

    return results;
  }

  /// <inheritdoc />
  protected override IEnumerable<Tuple<DateTime, XmxDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
  {
    // Exactly one availability is accepted. Passing two, or none, throws ArgumentException.
    if (dataAvailability.Length != 1) throw new ArgumentException($"Please pass only one DataAvailability argument.", nameof(dataAvailability));
    var availability = dataAvailability[0];

    var toReturn = new List<Tuple<DateTime, XmxDataItem>>();
    var timestampsOfCreatedItems = new List<DateTime>();
    // When allData is false and the channel's controller is unused, no request is made and the
    // counter is incremented by zero.
    if (allData || _channelsEntities[availability.ChannelId].IsUsed)
    {
      if (availability.Timestamps.Any())
      {
        if (_logger.DebugEnabled)
        {
          _logger.Trace("{0} calling GetData. Channel ID={1}, timestamps are requested: [{2}]", _device.Name, availability.ChannelId, string.Join(", ", availability.Timestamps.Select(t => t.ToString(DATE_TIME_FORMAT))));
        }

        var responses = GetData(_socket, DataClassId, availability.ChannelId, availability.Timestamps, _device.Name);
        // Responses are processed only when the last one is Ok. Otherwise the result is empty and
        // no missed-data warning is logged.
        if (responses.Last().StatusId == (ushort)XnpStatusId.Ok)
        {
          foreach (var response in responses)
          {
            try
            {
              var timestamp = _dataParser.GetItemTimestamp(response.Sections);
              // A timestamp that has already produced an item in this call is skipped. For
              // example, two responses both stamped T yield a single item.
              if (timestampsOfCreatedItems.Contains(timestamp))
              {
                _logger.Warning("{0} Response for channel {1} directly followed another with the same timestamp {2}", _device.Name, availability.ChannelId, timestamp.ToString(DATE_TIME_FORMAT));
                continue;
              }
              // A timestamp that was not in the requested list is rejected, even if it parses.
              if (!availability.Timestamps.Contains(timestamp))
              {
                _logger.Warning("{0} Response for channel {1} contained data with timestamp {2} that was not previously announced!", _device.Name, availability.ChannelId, timestamp.ToString(DATE_TIME_FORMAT));
                continue;
              }
              // Recorded before the item is built. A timestamp whose item then fails to build
              // still counts as handled by the duplicate check and by the missing-data comparison.
              timestampsOfCreatedItems.Add(timestamp);
              var item = _dataParser.CreateItem(response.Sections, deviceToServerConversionOffset);
              // Buffered under the item's entity identifier, which must be one set up in the
              // constructor.
              SpectraBuffers[item.EntityIdentifier].Add(new Tuple<DateTime, XmxSpectrumDataItem>(timestamp, item));
              toReturn.Add(new Tuple<DateTime, XmxDataItem>(timestamp, item));
            }
            catch (Exception ex)
            {
              // InvalidVersionException stops the whole read. Any other exception is logged, and
              // the loop goes on to the next response.
              if (ex is InvalidVersionException) throw;
              _logger.Error(ex, "An error occured while adding item to the return list: {0}", _device.Name);
            }
          }

          // SequenceEqual compares order as well as content. The warning is logged only when the
          // caller asks for it.
          if (!availability.Timestamps.SequenceEqual(timestampsOfCreatedItems) && logDriverMissedDataInWarning)
          {
            var nowCardTime = DataTimestampSetter.ClockConverter.ConvertToDevice(LantariaEnvironment.Instance.Now);
            // Each missing timestamp is shown in device time, then in host local time, then with
            // its age measured against the current time converted to device time. For example,
            // with nowCardTime 12:00:01.500 and t 12:00:00.000 the entry ends "-1500 ms".
            var missingTimestamps = availability.Timestamps.Where(t => !timestampsOfCreatedItems.Contains(t)).Select(t => $"{t.ToString(DATE_TIME_FORMAT)}    [{DataTimestampSetter.ClockConverter.ConvertFromDevice(t).ToLocalTime().ToString(DATE_TIME_FORMAT)}, -{(nowCardTime - t).TotalMilliseconds} ms]").ToArray();
            _logger.Warning(_didNotReceiveRequestedDataLogMessageIdentifier, TimeSpan.FromMinutes(5),
              "{0} Driver says card has data for channel {1} for the following timestamps, but instead card sent something else: [{2}].", _device.Name, dataAvailability[0].ChannelId, string.Join(", ", missingTimestamps));
          }
        }
      }
      else
      {
        _logger.Trace("{0} No data to acquire for channel {1}.", _device.Name, availability.ChannelId);
      }
    }
    else
    {
      _logger.Trace("{0} No controllers for channel {1}.", _device.Name, availability.ChannelId);
    }

    // The counter grows by the number of items returned, which is zero on every early-exit path.
    _spectrumDataItemWrittenPerSecond.IncrementBy(toReturn.Count);
    return toReturn;
  }

  /// <inheritdoc />
  protected override TimeSpan GetCurrentDataRate(byte channelId)
  {
    // The rate is derived from the channel's controller. The indexer throws for a channel with no
    // mapped controller.
    return XmxDeviceDriverHelper.GetDriverSupportedUpdateRate(_channelsEntities[channelId]);
  }
  #endregion
}
