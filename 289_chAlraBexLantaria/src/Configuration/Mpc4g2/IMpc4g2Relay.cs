using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public interface IMpc4g2Relay : IRelay, IConfigurationNodeSlotElement
	{
	}
}
