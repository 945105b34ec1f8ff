using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Core.XnpService
{
	public class GetDataRequest
	{
		private readonly List<byte> _channelIds = new List<byte>();

		public GetDataRequest(Xmc16DataClassId? dataClassId, ushort maximumCount)
		{
			DataClassId = dataClassId;
			MaximumCount = maximumCount;
		}

		public Xmc16DataClassId? DataClassId { get; }

		public ushort MaximumCount { get; }

		public DateTime From { get; set; }

		public DateTime To { get; set; }

		public ushort DeviceTimestampDivider { get; private set; }

		public XmxDevice Device { get; set; }

		public TimeSpan DeviceToServerConversionOffset { get; set; }

		public IEnumerable<byte> ChannelIds => _channelIds;

		public void AddChannelId(ushort channelId)
		{
			if (!_channelIds.Contains((byte)channelId))
			{
				_channelIds.Add((byte)channelId);
			}
		}

		public GetDataRequest With(ushort deviceTimestampDivider, DateTime from, DateTime to)
		{
			DeviceTimestampDivider = deviceTimestampDivider;
			From = from;
			To = to;
			return this;
		}
	}
}
