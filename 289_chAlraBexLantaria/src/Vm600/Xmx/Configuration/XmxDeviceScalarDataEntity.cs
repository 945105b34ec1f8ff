using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public class XmxDeviceScalarDataEntity : XmxStaticDataEntityWithAmplitude, IXmxScalarDataEntity, IVm600DeviceScalarDataEntity
	{
		public new static readonly PersistedElementDefinition<XmxDeviceScalarDataEntity> PersistanceDefinition = new PersistedElementDefinition<XmxDeviceScalarDataEntity>(nameof(XmxDeviceScalarDataEntity), id => new XmxDeviceScalarDataEntity(id), XmxStaticDataEntityWithAmplitude.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxDeviceScalarDataEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override DataType DataType => DataType.Scalar;

		public override IEnumerable<XmxScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent };

		public override int DeviceOutputCount => 1;

		public XmxDeviceProcessingBlock DeviceProcessingBlock => Parent as XmxDeviceProcessingBlock;

		public override PhysicalQuantity PhysicalQuantity => DeviceProcessingBlock?.GetDefaultPhysicalQuantity(PrimaryScalarComponentDimension, this);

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

		public XmxDeviceScalarDataEntity()
		{
		}

		public XmxDeviceScalarDataEntity(Guid id)
			: base(id)
		{
		}
	}
}
