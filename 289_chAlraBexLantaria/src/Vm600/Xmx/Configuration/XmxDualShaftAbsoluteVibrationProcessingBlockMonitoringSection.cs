using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public class XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection : XmxStaticDataEntityMonitoringConfigurationSection
	{
		public new static readonly PersistedElementDefinition<XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection> PersistanceDefinition = new PersistedElementDefinition<XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection>(nameof(XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection), new IPropertyDefinition<XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection>[0], id => new XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection(id), XmxStaticDataEntityMonitoringConfigurationSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection;

		public XmxShaftRelativeProcessingBlock XProcessingBlock => (ProcessingBlock?.Channel as XmxDualChannel)?.XSingleChannelSlot?.Object?.ProcessingBlock as XmxShaftRelativeProcessingBlock;

		public XmxBearingAbsoluteVibrationProcessingBlock YProcessingBlock => (ProcessingBlock?.Channel as XmxDualChannel)?.YSingleChannelSlot?.Object?.ProcessingBlock as XmxBearingAbsoluteVibrationProcessingBlock;

		public XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection()
		{
			DataEntities.AddCollection(StaticDataEntities);
		}

		public XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection(Guid id)
			: base(id)
		{
			DataEntities.AddCollection(StaticDataEntities);
		}

		public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
		{
			return (XProcessingBlock?.InputChannel as IDynamicInputChannel)?.GetMaxFullDisplayValue(0, HighPassCutOffFrequency, useAcMeasurementRange, convertToEngineeringUnit);
		}

		public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
		{
			return (XProcessingBlock?.InputChannel as IDynamicInputChannel)?.GetMinFullDisplayValue(0, HighPassCutOffFrequency, rectifier, useAcMeasurementRange, convertToEngineeringUnit);
		}

		public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IXmxStaticDataEntity dataEntity)
		{
			return dimension == ScalarComponentDimension.Y ? YProcessingBlock?.InputChannel?.PhysicalQuantity : XProcessingBlock?.InputChannel?.PhysicalQuantity;
		}

		public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
		{
		}
	}
}
