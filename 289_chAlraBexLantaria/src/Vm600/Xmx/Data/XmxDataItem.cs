using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
	[ProtoContract]
	public abstract class XmxDataItem : LantariaDataItem
	{
		public abstract XmxDataFlags Flags { get; }

		public override PackageIdentifier Package => GlobalProvider.PackageId;

		protected XmxDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp)
			: base(identifier, timeStamp)
		{
		}

		protected XmxDataItem()
		{
		}
	}
}
