using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
	public abstract partial class ProcessingBlock
	{
		public virtual SignalCoupling Coupling => (ProcessingBlockDescriptor as SingleChannelProcessingBlockDescriptor)?.Coupling ?? SignalCoupling.NotApplicable;

		public virtual string ProcessingTypeName => ProcessingBlockDescriptor?.Name;
	}
}
