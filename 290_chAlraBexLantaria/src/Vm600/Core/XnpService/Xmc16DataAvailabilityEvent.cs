using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Core.XnpService
{
	public class Xmc16DataAvailabilityEvent : Xmc16Event
	{
		public Xmc16DataAvailabilityEvent(ushort channelId, IEnumerable<DateTime> timestamps)
			: base(timestamps)
		{
			ChannelId = channelId;
		}

		public ushort ChannelId { get; }
	}
}
