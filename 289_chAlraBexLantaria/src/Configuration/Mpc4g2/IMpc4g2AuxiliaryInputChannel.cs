using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public interface IMpc4g2AuxiliaryInputChannel : IMpc4g2InputChannel, IVm600AuxiliaryInputChannel
	{
	}
}
