using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract partial class XmxDevice
	{
		private const byte XNP_SOCKET_VERSION = 2;

		public Vm600Module Module => new Vm600Module(SlotNumber);

		public byte SocketVersion => XNP_SOCKET_VERSION;

		public ushort DeviceTimestampDivider => (ushort)Math.Max(1.0, Math.Min(ushort.MaxValue, StandardUpdateRate.TotalMilliseconds));

		public IEnumerable<IDataEntity> DataEntities => GetDataEntities().OfType<XmxDataEntity>().Where(e => e.IsActive).GroupBy(e => e.ChannelId).Select(g => g.First());

		public IDataEntity GetSelfAndOtherChannelsToStore()
		{
			return DataEntities.FirstOrDefault();
		}
	}
}
