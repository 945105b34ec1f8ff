using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Vm600.Core.XnpService;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Data
{
	public class XmxStorageGroup
	{
		private readonly DataEntity _dataEntity;

		public XmxStorageGroup(DataEntity dataEntity)
		{
			_dataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
		}

		public DateTime GetEndOfStoredData(DateTime from)
		{
			byte channelId = (byte)_dataEntity.ChannelId;
			List<DateTime> ends = new List<DateTime>();
			foreach (DataReader reader in XmcXmx.Instance.GetReaders(_dataEntity))
			{
				if (reader.TryGetLastDataDeviceTimestamp(channelId, out DateTime end) && end >= from)
				{
					ends.Add(end);
				}
			}
			return ends.Any() ? ends.Max() : from;
		}
	}
}
