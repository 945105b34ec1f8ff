
namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public interface IVm600InputChannelWithInputSignalRouting : IVm600InputChannel
	{
	}
}
