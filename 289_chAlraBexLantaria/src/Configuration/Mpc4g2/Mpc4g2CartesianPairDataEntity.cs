using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2CartesianPairDataEntity : Mpc4g2StaticDataEntity, IVectorDataEntity
	{
		public static readonly PersistedElementDefinition<Mpc4g2CartesianPairDataEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2CartesianPairDataEntity>(nameof(Mpc4g2CartesianPairDataEntity), new IPropertyDefinition<Mpc4g2CartesianPairDataEntity>[]
		{
			new ObjectDefinition<Mpc4g2CartesianPairDataEntity, Mpc4g2ScalarComponent>(nameof(XScalarComponent), entity => entity.XScalarComponent, (entity, scalarComponent) => entity.XScalarComponent = scalarComponent, true),
			new ObjectDefinition<Mpc4g2CartesianPairDataEntity, Mpc4g2ScalarComponent>(nameof(YScalarComponent), entity => entity.YScalarComponent, (entity, scalarComponent) => entity.YScalarComponent = scalarComponent, true)
		}, Mpc4g2StaticDataEntity.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2CartesianPairDataEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override DataType DataType => DataType.Cartesian;

		protected override ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.X;

		public Mpc4g2ScalarComponent XScalarComponent
		{
			get => GetValue<Mpc4g2ScalarComponent>();
			set => SetValue(value);
		}

		public Mpc4g2ScalarComponent YScalarComponent
		{
			get => GetValue<Mpc4g2ScalarComponent>();
			set => SetValue(value);
		}

		public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new[] { XScalarComponent, YScalarComponent };

		public abstract PhysicalValue XMaxFullDisplayValue { get; }

		public abstract PhysicalValue XMinFullDisplayValue { get; }

		public abstract PhysicalValue YMaxFullDisplayValue { get; }

		public abstract PhysicalValue YMinFullDisplayValue { get; }

		public Rectifier PhasePreferredRectifier { get; }

		public Rectifier PhaseMeasuredDataRectifier { get; }

		public PhysicalQuantity PhasePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Angle;

		public PhysicalValue PhaseMaxFullDisplayValue { get; } = new PhysicalValue(360f, SystemUnitsProvider.Units.Degree);

		public PhysicalValue PhaseMinFullDisplayValue { get; } = new PhysicalValue(0f, SystemUnitsProvider.Units.Degree);

		protected Mpc4g2CartesianPairDataEntity()
		{
			XScalarComponent = new Mpc4g2ScalarComponent(0, ScalarComponentDimension.X);
			YScalarComponent = new Mpc4g2ScalarComponent(1, ScalarComponentDimension.Y);
		}

		protected Mpc4g2CartesianPairDataEntity(Guid id)
			: base(id)
		{
		}

		public virtual LantariaCartesianValue GetCalculatedCartesianValue(float x, float y, float xOffset, float yOffset)
		{
			return new LantariaCartesianValue(x - xOffset, y - yOffset);
		}
	}
}
