using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
	[ProtoContract]
	public abstract class XmxDynamicDataItem : XmxDataItem, ILantariaDynamicDataItem
	{
		public abstract ISamplingSettings SamplingSettings { get; }

		public abstract PhysicalValue SamplingRate { get; }

		protected XmxDynamicDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp)
			: base(identifier, timeStamp)
		{
		}

		protected XmxDynamicDataItem()
		{
		}
	}
}
