
namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public interface IVm600AuxiliaryInputChannel : IVm600InputChannel
	{
	}
}
