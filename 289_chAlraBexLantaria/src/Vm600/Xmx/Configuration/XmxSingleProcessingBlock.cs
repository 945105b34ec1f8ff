using System;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxSingleProcessingBlock : XmxProcessingBlock
	{
		public new static readonly PersistedElementDefinition<XmxSingleProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmxSingleProcessingBlock>(nameof(XmxSingleProcessingBlock), new IPropertyDefinition<XmxSingleProcessingBlock>[0], XmxProcessingBlock.PersistanceDefinition);

		protected XmxSingleProcessingBlock()
		{
		}

		protected XmxSingleProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override PointType PointType => PointType.SinglePoint;

		public XmxSingleChannel SingleChannel => Channel as XmxSingleChannel;
	}
}
