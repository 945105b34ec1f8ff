using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public interface IVm600DynamicInputChannel : IVm600InputChannel, IDynamicInputChannel
	{
	}
}
