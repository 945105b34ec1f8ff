using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxQuasiStaticProcessingBlockMonitoringSection : XmxStaticDataEntityMonitoringConfigurationSection
	{
		public new static readonly PersistedElementDefinition<XmxQuasiStaticProcessingBlockMonitoringSection> PersistanceDefinition = new PersistedElementDefinition<XmxQuasiStaticProcessingBlockMonitoringSection>(nameof(XmxQuasiStaticProcessingBlockMonitoringSection), new IPropertyDefinition<XmxQuasiStaticProcessingBlockMonitoringSection>[]
		{
			new ObjectDefinition<XmxQuasiStaticProcessingBlockMonitoringSection, XmxScalarDomainDataEntity>(nameof(DataEntity), s => s.DataEntity, (s, e) => s.DataEntity = e)
		}, XmxStaticDataEntityMonitoringConfigurationSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public XmxScalarDomainDataEntity DataEntity
		{
			get => GetValue<XmxScalarDomainDataEntity>(nameof(DataEntity));
			set => SetValue(value, nameof(DataEntity));
		}

		public PhysicalQuantity PhysicalQuantity => InputChannel?.PhysicalQuantity;

		protected XmxQuasiStaticProcessingBlockMonitoringSection()
		{
			DataEntities.AddCollection(StaticDataEntities);
		}

		protected XmxQuasiStaticProcessingBlockMonitoringSection(Guid id)
			: base(id)
		{
			DataEntities.AddCollection(StaticDataEntities);
		}

		public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
		{
			return (InputChannel as IDynamicInputChannel)?.GetMaxFullDisplayValue(0, HighPassCutOffFrequency, useAcMeasurementRange, convertToEngineeringUnit);
		}

		public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
		{
			return (InputChannel as IDynamicInputChannel)?.GetMinFullDisplayValue(0, HighPassCutOffFrequency, rectifier, useAcMeasurementRange, convertToEngineeringUnit);
		}

		public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IXmxStaticDataEntity dataEntity)
		{
			return PhysicalQuantity;
		}

		public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
		{
		}

		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
			if (propertyName == nameof(DataEntity))
			{
				if (previousValue is IDataEntity previousEntity)
				{
					StaticDataEntities.Remove(previousEntity);
				}
				if (newValue is IDataEntity newEntity)
				{
					StaticDataEntities.Add(newEntity);
				}
			}
		}
	}
}
