using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxQuasiStaticProcessingBlock : XmxSingleProcessingBlock
	{
		public new static readonly PersistedElementDefinition<XmxQuasiStaticProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmxQuasiStaticProcessingBlock>(nameof(XmxQuasiStaticProcessingBlock), new IPropertyDefinition<XmxQuasiStaticProcessingBlock>[0], XmxSingleProcessingBlock.PersistanceDefinition, null);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public new XmxQuasiStaticProcessingBlockMonitoringSection Monitoring
		{
			get => (XmxQuasiStaticProcessingBlockMonitoringSection)base.Monitoring;
			set => base.Monitoring = value;
		}

		public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.None;

		public override IXmxInputChannel InputChannel => ((XmxSingleChannel)Channel)?.InputChannel;

		public override Uri Image => ProcessingBlockDescriptor.Image;

		protected XmxQuasiStaticProcessingBlock()
		{
		}

		protected XmxQuasiStaticProcessingBlock(Guid id)
			: base(id)
		{
		}
	}
}
