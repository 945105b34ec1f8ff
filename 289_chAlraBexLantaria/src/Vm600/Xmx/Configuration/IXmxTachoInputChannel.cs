using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public interface IXmxTachoInputChannel : IXmxAuxiliaryInputChannel, IVm600DebounceFilterTachoInputChannel
	{
	}
}
