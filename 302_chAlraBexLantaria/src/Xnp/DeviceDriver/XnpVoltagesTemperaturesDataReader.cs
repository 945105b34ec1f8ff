/*
 * Base for readers that poll a device for voltage and temperature data. Initialization matches the
 * status reader, except the parser also receives the timestamp setter. GetData queries the socket
 * only when some controller is used, and it stamps the items with the scheduled update time.
 * ComputeNewDataRate sets the polling rate to the greatest common divisor of the used controllers'
 * rates, so each of those rates is a whole multiple of it.
 */
namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Configuration.Hardware;
using Common.Configuration.Items.Data;
using Configuration.Utils.DataHandling;
using Logging;
using ch.AlraBex.Lantaria.Xnp.V2;

public abstract class XnpVoltagesTemperaturesDataReader : XnpReader<IDataEntityController>, IXnpVoltagesTemperaturesDataReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XnpVoltagesTemperaturesDataReader));
    private readonly IXnpVoltagesTemperaturesDataParser _dataParser;
    /// <summary>
    /// Set only in TryInitialize, then dereferenced with ! by GetData.
    /// </summary>
    private IXnpSocket? _socket;

    protected XnpVoltagesTemperaturesDataReader(IDevice device, TimeSpan dataRate, IXnpVoltagesTemperaturesDataParser dataParser)
        : base(device, dataRate)
    {
        _dataParser = dataParser;
        InitializeEntityControllerEvents();
    }

    public override IEnumerable<IDataEntityController> AvailableEntityControllers => _dataParser.DataEntityControllers;

    public override XnpReaderType ReaderType => XnpReaderType.VoltagesAndTemperatures;

    public override bool TryInitialize(IXnpSocket? socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
    {
        _socket = socket ?? throw new ArgumentNullException(nameof(socket));

        base.TryInitialize(socket, startTime, dataTimestampSetter);
        string dataPacketDescription;

        try
        {
            dataPacketDescription = GetDataPacketDescription(_socket);
        }
        catch (NotSupportedException)
        {
            // The warning message text comes from the resource string.
            _logger.Warning(Properties.Resources.XnpRawDataNotSupported, Device.Name);
            return false;
        }
        catch (Exception e)
        {
            _logger.Error(e, "Raw data was not initialized for device '{deviceName}'.", Device.Name);
            return false;
        }

        _dataParser.Initialize(dataPacketDescription, dataTimestampSetter);
        _logger.Trace("Data description received from device:\n" + dataPacketDescription);
        return true;
    }

    public IEnumerable<ILantariaDataItem> GetData(out DateTime timeStamp)
    {
        // Items are stamped with the previously scheduled UpdateTime, not the moment of the read.
        timeStamp = UpdateTime;
        // When no controller is used, the device is not queried and an empty list is returned.
        if (_dataParser.DataEntityControllers.Any(c => c.IsUsed))
        {
            var answerChunks = GetData(_socket!);

            // Only the last chunk is parsed, and only when its StatusId is 1.
            if (answerChunks.Any() && answerChunks.Last().StatusId == 1)
            {
                var sections = answerChunks.Last().Sections;
                var lantariaDataItems = _dataParser.CreateItems(sections, timeStamp);

                DataItemsWrittenPerSecondPerformanceCounter.IncrementBy(lantariaDataItems.Count());
                // After a successful read the next update snaps to the DataRate grid via
                // GetNextAlignedOn. The other paths below simply add DataRate to now, without
                // alignment.
                UpdateTime = LantariaEnvironment.Instance.Now.GetNextAlignedOn(DataRate);
                return lantariaDataItems;
            }
        }

        UpdateTime = LantariaEnvironment.Instance.Now.Add(DataRate);
        return new List<ILantariaDataItem>();
    }

    protected override void ComputeNewDataRate()
    {
        TimeSpan[] dataRates;

        // The used rates are copied under the lock, so the GCD is computed outside it.
        lock (AvailableEntityControllersLock)
        {
            dataRates = AvailableEntityControllers.Where(e => e.IsUsed).Select(XnpDeviceDriver.GetDriverSupportedUpdateRate)
                .ToArray();
        }

        if (dataRates.Any())
        {
            // For example, used rates of 4 s and 6 s give 2 s, and 2 s and 3 s give 1 s.
            DataRate = ComputeGreatestCommonDataRate(dataRates);
            UpdateTime = LantariaEnvironment.Instance.Now.GetNextAlignedOn(DataRate);
            IsUsed = true;
        }
        else
        {
            // With no used controllers the rate is zero and the reader is marked unused.
            DataRate = TimeSpan.Zero;
            IsUsed = false;
        }
    }

    private static TimeSpan ComputeGreatestCommonDataRate(IEnumerable<TimeSpan> inputTimestamps)
    {
        var timestamps = inputTimestamps.ToArray();

        // First throws on an empty sequence; the only caller checks Any beforehand.
        var gcd = timestamps.First().Ticks;

        for (var i = 0; i < timestamps.Length - 1; i++)
        {                    
            // Folds the rates pairwise in ticks, as gcd(gcd(r0, r1), r2) and so on.
            gcd = ComputeGreatestCommonDivider(gcd, timestamps.ElementAt(i + 1).Ticks);
        }

        return TimeSpan.FromTicks(gcd);
    }

    private static long ComputeGreatestCommonDivider(long a, long b)
    {
        // Euclid's algorithm: a = 40,000,000 (4 s), b = 60,000,000 gives (60M, 40M), then (40M,
        // 20M), then (20M, 0), returning 20,000,000 ticks = 2 s.
        while (b != 0)
        {
            var remainder = a % b;
            a = b;
            b = remainder;
        }

        return a;
    }

    protected abstract IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

    protected abstract string GetDataPacketDescription(IXnpSocket socket);

    protected abstract IEnumerable<V2.XnpMessage> GetData(IXnpSocket socket);
}
