using System;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers
{
    public abstract partial class DataReader
    {
        internal bool TryGetLastDataDeviceTimestamp(byte channelId, out DateTime lastDataDeviceTimestamp)
        {
            lock (_dataSyncLock)
            {
                return _lastDataDeviceTimestampByChannel.TryGetValue(channelId, out lastDataDeviceTimestamp);
            }
        }
    }
}
