
namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public interface IVm600QuasiStaticInputChannel : IVm600AuxiliaryInputChannel
	{
	}
}
