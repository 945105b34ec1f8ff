using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public interface IXmxAuxiliaryInputChannel : IXmxInputChannel, IVm600AuxiliaryInputChannel
	{
	}
}
