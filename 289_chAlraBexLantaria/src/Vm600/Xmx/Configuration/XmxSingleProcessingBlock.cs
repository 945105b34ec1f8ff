using System;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxSingleProcessingBlock : XmxProcessingBlock, ISinglePoint
	{
		public new static readonly PersistedElementDefinition<XmxSingleProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmxSingleProcessingBlock>(nameof(XmxSingleProcessingBlock), new IPropertyDefinition<XmxSingleProcessingBlock>[]
		{
			new ObjectDefinition<XmxSingleProcessingBlock, AngleValue>(nameof(Angle), pb => pb.Angle, (pb, angle) => pb.Angle = angle, false)
		}, XmxProcessingBlock.PersistanceDefinition);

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

		public bool HasAngle => Angle != null;

		public AngleValue Angle
		{
			get => GetValue<AngleValue>(nameof(Angle));
			set => SetValue(value, nameof(Angle));
		}
	}
}
