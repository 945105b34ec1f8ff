using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public interface IMpc4g2ConfigurationSection : IConfigurationNode, ICustomFullDisplayRangeDataEntityOwner
	{
	}
}
