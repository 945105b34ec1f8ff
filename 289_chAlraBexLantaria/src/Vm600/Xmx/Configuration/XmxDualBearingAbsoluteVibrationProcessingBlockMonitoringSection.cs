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
	public class XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection : XmxStaticDataEntityMonitoringConfigurationSection
	{
		public new static readonly PersistedElementDefinition<XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection> PersistanceDefinition = new PersistedElementDefinition<XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection>(nameof(XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection), new IPropertyDefinition<XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection>[0], id => new XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection(id), XmxStaticDataEntityMonitoringConfigurationSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection;

		public XmxBearingAbsoluteVibrationProcessingBlock XProcessingBlock => (ProcessingBlock?.Channel as XmxDualChannel)?.XSingleChannelSlot?.Object?.ProcessingBlock as XmxBearingAbsoluteVibrationProcessingBlock;

		public XmxBearingAbsoluteVibrationProcessingBlock YProcessingBlock => (ProcessingBlock?.Channel as XmxDualChannel)?.YSingleChannelSlot?.Object?.ProcessingBlock as XmxBearingAbsoluteVibrationProcessingBlock;

		public XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection()
		{
			DataEntities.AddCollection(StaticDataEntities);
		}

		public XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection(Guid id)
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
