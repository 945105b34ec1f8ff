using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public interface IVm600DebounceFilterTachoInputChannel : IVm600TachoInputChannel, IDebounceFilterTachoInputChannel
	{
	}
}
