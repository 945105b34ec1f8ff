using System;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2SingleProcessingBlock : Mpc4g2ProcessingBlock, ISinglePoint
	{
		public new static readonly PersistedElementDefinition<Mpc4g2SingleProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SingleProcessingBlock>(nameof(Mpc4g2SingleProcessingBlock), new IPropertyDefinition<Mpc4g2SingleProcessingBlock>[]
		{
			new ObjectDefinition<Mpc4g2SingleProcessingBlock, AngleValue>(nameof(Angle), pb => pb.Angle, (pb, angle) => pb.Angle = angle, false)
		}, Mpc4g2ProcessingBlock.PersistanceDefinition);

		protected Mpc4g2SingleProcessingBlock()
		{
		}

		protected Mpc4g2SingleProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override PointType PointType => PointType.SinglePoint;

		public Mpc4g2SingleChannel SingleChannel => Channel as Mpc4g2SingleChannel;

		public virtual SensorFamily SensorFamily => InputChannel?.SensorChain?.SensorFamily;

		public bool HasAngle => Angle != null;

		public AngleValue Angle
		{
			get => GetValue<AngleValue>(nameof(Angle));
			set => SetValue(value, nameof(Angle));
		}
	}
}
