/*
 * Polls a device for waveform "direct data" per channel and remembers, for each channel, how far
 * data has already been read, so that no span is requested twice. TryInitialize must run first: it
 * stores the socket and sets up the parser with the device's packet description. GetNextDirectData
 * then asks which used channels have data and builds a request window for each one. It fetches the
 * messages through the subclass and parses them into one item per channel. ComputeNewDataRate
 * turns polling on at a one-second rate while any controller is used; otherwise it sets a zero
 * rate, and polls then return nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DateTimeEx = ch.AlraBex.Lantaria.DateTimeExtension;
using Logger = ch.AlraBex.Lantaria.Logger;
using LoggerProvider = ch.AlraBex.Lantaria.LoggerProvider;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
  public abstract class XnpDirectDataReader : XnpReader<Configuration.Utils.DataHandling.IDataEntityController>
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger("LantariaXnpPluginXnpDriverDeviceLogger");

    private readonly IXnpDirectDataParser _dataParser;
    /// <summary>
    /// Serializes initialization and polling, so GetNextDirectData never sees a socket and parser
    /// that are only half set up.
    /// </summary>
    private readonly object _lock = new object();

    /// <summary>
    /// Contains the last time direct data was received for each channel 
    /// </summary>
    private readonly Dictionary<byte, DateTime> _lastReceivedData = new Dictionary<byte, DateTime>();
    /// <summary>
    /// Keyed by channel id. The keys choose which channels are polled, and the values are exposed
    /// as AvailableEntityControllers.
    /// </summary>
    protected Dictionary<byte, Configuration.Utils.DataHandling.Data.IDataProviderDataEntityController> EntitiesByChannel { get; } = new Dictionary<byte, Configuration.Utils.DataHandling.Data.IDataProviderDataEntityController>();
    private IXnpSocket _socket;
    private TimeSpan _currentDataRate;

    protected abstract IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

    protected abstract string GetDataPacketDescription(IXnpSocket socket);

    protected abstract IEnumerable<DirectDataAvailability> GetDirectDataAvailability(IXnpSocket socket, IEnumerable<byte> channels);

    protected abstract IEnumerable<V2.XnpMessage> GetDirectData(IXnpSocket socket, XnpDateTime timestamp, TimeSpan duration, byte channelId);

    public override XnpReaderType ReaderType
    {
      get { return XnpReaderType.DirectDataReader; }
    }

    public override IEnumerable<Configuration.Utils.DataHandling.IDataEntityController> AvailableEntityControllers
    {
      get { return EntitiesByChannel.Values; }
    }

    protected XnpDirectDataReader(Common.Configuration.Hardware.IDevice device, TimeSpan dataRate,
      IXnpDirectDataParser dataParser)
      : base(device, dataRate)
    {
      _dataParser = dataParser;
    }

    public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
    {
      // The null check runs before the lock is taken. Once past it, the method returns true
      // whatever the base call did.
      if (socket == null)
      {
        throw new ArgumentNullException("socket");
      }

      lock (_lock)
      {
        base.TryInitialize(socket, startTime, dataTimestampSetter);

        _socket = socket;

        var dataPacketDescription = GetDataPacketDescription(_socket);
        _dataParser.Initialize(dataPacketDescription, dataTimestampSetter);

        _logger.Trace("Initialized direct data reader for device " + dataPacketDescription);
      }

      return true;
    }

    /// <summary>
    /// With allData false, only channels whose controller IsUsed are returned; with true, every key
    /// is returned.
    /// </summary>
    public IEnumerable<byte> GetChannelsAccordingToConfiguration(bool allData)
    {
      // Based on the configuration choose which channels should be active
      return !allData ? EntitiesByChannel.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct() : EntitiesByChannel.Keys;
    }

    public IEnumerable<Common.Configuration.Items.Data.ILantariaWaveformDataItem> GetNextDirectData()
    {
      lock (_lock)
      {
        var results = new List<Common.Configuration.Items.Data.ILantariaWaveformDataItem>();
        _currentDataRate = DataRate;
        // A zero rate, set by ComputeNewDataRate when nothing is used, skips polling entirely, so
        // the counter is incremented by 0.
        if (_currentDataRate > TimeSpan.Zero)
        {
          var channelId = GetChannelsAccordingToConfiguration(false);

          // Checks data available for all channels
          var dataAvailable = GetDirectDataAvailability(_socket, channelId);
          // Read once per poll, so that every channel's item and recorded time use the same
          // offset.
          var offset = DataTimestampSetter.ClockConverter.GetConversionOffset();

          foreach (var directDataAvailability in dataAvailable)
          {
            var fromRequestTime = directDataAvailability.From.Time;
            // For example, if availability starts at 10:00:00.000 and the last recorded time is
            // 10:00:05.200, the request starts at 10:00:05.201.
            if (_lastReceivedData.TryGetValue(directDataAvailability.ChannelId, out var lastReceivedDataTime) &&
                lastReceivedDataTime.Ticks > fromRequestTime.Ticks)
            {
              // Do not request data already received
              fromRequestTime = lastReceivedDataTime.AddMilliseconds(1);
            }
            // The end of availability goes through DateTimeEx.CeilDateTimeTo1S. If that gives
            // 10:00:08 with the start above, the requested duration is 2.799 s.
            var to = new XnpDateTime(DateTimeEx.CeilDateTimeTo1S(directDataAvailability.To.Time));
            var requestedDuration = to.Time - fromRequestTime;
            // A channel whose recorded time is already at or past the end gets no request and adds
            // no item.
            if (requestedDuration.Ticks > 0)
            {
              _logger.Debug($"Getting DD for {Device.Name} on channel {directDataAvailability.ChannelId} from {to.Time} for {requestedDuration}");

              var data = GetDirectData(_socket, to, requestedDuration, directDataAvailability.ChannelId);
              var item = _dataParser.CreateItem(data.Select(r => r.Sections), offset);
              results.Add(item);
              // Stores the item's TimeStamp minus its EndDeltaTime plus the offset; the next poll
              // starts just after this time.
              _lastReceivedData[directDataAvailability.ChannelId] = item.TimeStamp - item.EndDeltaTime + offset;
            }
          }
        }

        DataItemsWrittenPerSecondPerformanceCounter.IncrementBy(results.Count);

        return results;
      }
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for a channel that has no controller.
    /// </summary>
    protected override TimeSpan GetCurrentDataRate(byte channelId)
    {
      return XnpDeviceDriver.GetDriverSupportedUpdateRate(EntitiesByChannel[channelId]);
    }

    protected override void ComputeNewDataRate()
    {
      // The rate is fixed at one second whenever at least one controller is used, and the next
      // update is rescheduled through the base class.
      if (AvailableEntityControllers.Where(e => e.IsUsed).Select(XnpDeviceDriver.GetDriverSupportedUpdateRate).Any())
      {
        DataRate = new TimeSpan(0, 0, 1);
        SetNextUpdateTimeAccordingToDataRate(TimeSpan.Zero);
        IsUsed = true;
      }
      else
      {
        DataRate = TimeSpan.Zero;
        IsUsed = false;
      }

      _logger.Debug("Direct data reader for device " + Device.Name + " uses datarate " + DataRate);
    }
  }
}
