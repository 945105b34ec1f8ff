using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxCartesianPairDataEntity : XmxStaticDataEntity, IVectorDataEntity
	{
		public static readonly PersistedElementDefinition<XmxCartesianPairDataEntity> PersistanceDefinition = new PersistedElementDefinition<XmxCartesianPairDataEntity>(nameof(XmxCartesianPairDataEntity), new IPropertyDefinition<XmxCartesianPairDataEntity>[]
		{
			new ObjectDefinition<XmxCartesianPairDataEntity, XmxScalarComponent>(nameof(XScalarComponent), entity => entity.XScalarComponent, (entity, scalarComponent) => entity.XScalarComponent = scalarComponent, true),
			new ObjectDefinition<XmxCartesianPairDataEntity, XmxScalarComponent>(nameof(YScalarComponent), entity => entity.YScalarComponent, (entity, scalarComponent) => entity.YScalarComponent = scalarComponent, true)
		}, XmxStaticDataEntity.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxCartesianPairDataEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override DataType DataType => DataType.Cartesian;

		protected override ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.X;

		public XmxScalarComponent XScalarComponent
		{
			get => GetValue<XmxScalarComponent>();
			set => SetValue(value);
		}

		public XmxScalarComponent YScalarComponent
		{
			get => GetValue<XmxScalarComponent>();
			set => SetValue(value);
		}

		public override IEnumerable<XmxScalarComponent> ScalarComponents => new[] { XScalarComponent, YScalarComponent };

		public abstract PhysicalValue XMaxFullDisplayValue { get; }

		public abstract PhysicalValue XMinFullDisplayValue { get; }

		public abstract PhysicalValue YMaxFullDisplayValue { get; }

		public abstract PhysicalValue YMinFullDisplayValue { get; }

		public Rectifier PhasePreferredRectifier { get; }

		public Rectifier PhaseMeasuredDataRectifier { get; }

		public PhysicalQuantity PhasePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Angle;

		public PhysicalValue PhaseMaxFullDisplayValue { get; } = new PhysicalValue(360f, SystemUnitsProvider.Units.Degree);

		public PhysicalValue PhaseMinFullDisplayValue { get; } = new PhysicalValue(0f, SystemUnitsProvider.Units.Degree);

		protected XmxCartesianPairDataEntity()
		{
			XScalarComponent = new XmxScalarComponent(0, ScalarComponentDimension.X);
			YScalarComponent = new XmxScalarComponent(1, ScalarComponentDimension.Y);
		}

		protected XmxCartesianPairDataEntity(Guid id)
			: base(id)
		{
		}

		public virtual LantariaCartesianValue GetCalculatedCartesianValue(float x, float y, float xOffset, float yOffset)
		{
			return new LantariaCartesianValue(x - xOffset, y - yOffset);
		}
	}
}
