/*
 * Caches the server time computed for each device timestamp, so repeat lookups of the same device
 * time reuse the first stored conversion. A timer prunes entries once their server time is older
 * than the buffer length, which keeps the map from growing without bound.
 */
namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Common;
using Common.Driver;

public class XnpDataTimestampSetter : IDisposable
{
    private readonly ConcurrentDictionary<DateTime, DateTime> _serverTimestampByDeviceTimestamp =
        new ConcurrentDictionary<DateTime, DateTime>();

    private readonly Timer _timestampsCleaner;
    private readonly TimeSpan _bufferLength;

    public XnpDataTimestampSetter(XnpDeviceClockConverter clockConverter, TimeSpan bufferLength)
    {
        ClockConverter = clockConverter ?? throw new ArgumentNullException(nameof(clockConverter));
        _bufferLength = bufferLength;
        // The due time of zero runs the first cleanup at once, then every five seconds on a
        // thread-pool thread. It can overlap GetTimestamp calls, which is why the map is a
        // ConcurrentDictionary.
        _timestampsCleaner = new Timer(TimerCallback, null, TimeSpan.Zero, TimeSpan.FromSeconds(5));
    }

    public XnpDeviceClockConverter ClockConverter { get; }

    public DateTime GetTimestamp(DateTime deviceTimestamp, TimeSpan deviceToServerTimeConversionOffset)
    {
        if (!_serverTimestampByDeviceTimestamp.TryGetValue(deviceTimestamp, out var timestamp))
        {
            // On a miss the value comes from the static ConvertFromDevice using the caller's
            // offset. If another thread stored a value first, GetOrAdd keeps that one, but this
            // call still returns its own result.
            timestamp = DeviceClockConverter.ConvertFromDevice(deviceTimestamp, deviceToServerTimeConversionOffset);
            _serverTimestampByDeviceTimestamp.GetOrAdd(deviceTimestamp, timestamp);
        }

        return timestamp;
    }

    public void Dispose()
    {
        _timestampsCleaner.Dispose();
    }

    private void TimerCallback(Object? value)
    {
        var now = LantariaEnvironment.Instance.Now;
        // An entry is dropped once its server time plus _bufferLength is before now. For example,
        // with a 10 s buffer a value of 12:00:00 goes at the first tick after 12:00:10. ToArray
        // takes a snapshot of the keys before any removal.
        foreach (var key in _serverTimestampByDeviceTimestamp
                     .Where(p => p.Value + _bufferLength < now)
                     .Select(key => key.Key)
                     .ToArray())
        {
            _serverTimestampByDeviceTimestamp.TryRemove(key, out _);
        }
    }
}
