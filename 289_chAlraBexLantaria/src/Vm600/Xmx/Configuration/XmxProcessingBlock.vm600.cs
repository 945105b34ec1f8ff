using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract partial class XmxProcessingBlock
	{
		protected override ConfigurationNodeType NodeType => ProcessingBlockDescriptor?.ProcessingBlockNodeType ?? XmxConfigurationNodeTypeProvider.XmxProcessingBlock;
	}
}
