using System;
using System.Collections.Generic;
using System.Linq;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common
{
    public partial class DataAvailability
    {
        public DataAvailability(IEnumerable<DateTime> timestamps, ushort channelId)
            : this(timestamps, (byte)channelId)
        {
        }

        public DateTime From => Timestamps.Any() ? Timestamps.Min() : DateTime.MinValue;

        public DateTime To => Timestamps.Any() ? Timestamps.Max() : DateTime.MinValue;
    }
}
