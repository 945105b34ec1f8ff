using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public class Mpc4g2DeviceScalarDataEntity : Mpc4g2StaticDataEntity, IMpc4g2ScalarDataEntity, IVm600DeviceScalarDataEntity
	{
		public new static readonly PersistedElementDefinition<Mpc4g2DeviceScalarDataEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DeviceScalarDataEntity>(nameof(Mpc4g2DeviceScalarDataEntity), id => new Mpc4g2DeviceScalarDataEntity(id), Mpc4g2StaticDataEntity.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DeviceScalarDataEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override DataType DataType => DataType.Scalar;

		protected override ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.Amplitude;

		public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent };

		public Mpc4g2DeviceProcessingBlock DeviceProcessingBlock => Parent as Mpc4g2DeviceProcessingBlock;

		public override PhysicalQuantity PhysicalQuantity => DeviceProcessingBlock?.GetDataEntityPhysicalQuantity(this);

		public override Rectifier MeasuredDataRectifier => null;

		public override PhysicalValue DefaultMaxFullDisplayValue => DeviceProcessingBlock?.GetMaxFullDisplayValue(this);

		public override PhysicalValue DefaultMinFullDisplayValue => DeviceProcessingBlock?.GetMinFullDisplayValue(this);

		public Guid ResourceId => DeviceProcessingBlock?.GetDataEntityResourceId(this) ?? Guid.Empty;

		private readonly List<IConfigurationNode> _associatedConfigurationNodes = new List<IConfigurationNode>();

		public IEnumerable<IConfigurationNode> AssociatedConfigurationNodes => _associatedConfigurationNodes;

		public void AddAssociatedConfigurationNode(IConfigurationNode configurationNode)
		{
			if (configurationNode != null && !_associatedConfigurationNodes.Contains(configurationNode))
			{
				_associatedConfigurationNodes.Add(configurationNode);
			}
		}

		public Mpc4g2DeviceScalarDataEntity()
		{
			AmplitudeScalarComponent = new Mpc4g2ScalarComponent(0, ScalarComponentDimension.Amplitude);
		}

		public Mpc4g2DeviceScalarDataEntity(Guid id)
			: base(id)
		{
		}
	}
}
