using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxDynamicWithProcessingsProcessingBlock : XmxDynamicProcessingBlock
	{
		public new static readonly PersistedElementDefinition<XmxDynamicWithProcessingsProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmxDynamicWithProcessingsProcessingBlock>(nameof(XmxDynamicWithProcessingsProcessingBlock), new IPropertyDefinition<XmxDynamicWithProcessingsProcessingBlock>[0], XmxDynamicProcessingBlock.PersistanceDefinition);

		protected XmxDynamicWithProcessingsProcessingBlock()
		{
		}

		protected XmxDynamicWithProcessingsProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public new XmxDynamicWithProcessingsProcessingBlockMonitoringSection Monitoring
		{
			get => (XmxDynamicWithProcessingsProcessingBlockMonitoringSection)base.Monitoring;
			set => base.Monitoring = value;
		}
	}
}
